/*
 * Opens UI panels by ModuleEnum. The public Show loads and instantiates the panel prefab named
 * after the enum value, and the private Show picks the AppModule to display. Every show is
 * announced as a "show" ModuleEvent on a static dispatcher, and the dictionary keeps one module
 * per type across calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class ModuleManager{ 	public ModuleManager()
	{
		
	}
		
		private static Dictionary<ModuleEnum, AppModule> moduleDictionary = new Dictionary<ModuleEnum, AppModule> ();

		private static EventDispatcher _eventDispatcher =  new EventDispatcher();


		/*
		 显示模块面板
		 
		@param type
		@param data 打包的数据
		*/
		public static void Show (ModuleEnum type, object data = null, bool hideOther = true)
		{
				 String assetName = AssetPathUtil.GetPanel (type.ToString());
				 UnityEngine.Object prefab = Resources.Load(assetName);
                 GameObject go = (GameObject)GameObject.Instantiate(prefab);
                 Show(type, go, data);
		}

		private static void Show (ModuleEnum type,GameObject go, object data = null)
		{
				AppModule module;

				// A stored module is reused while it is alive, and the new object is destroyed; only a
				// missing entry, or one that compares equal to null as a destroyed Unity component
				// does, is replaced by the new object's AppModule.
				if (moduleDictionary.ContainsKey (type)) {
						
						module =  moduleDictionary[type] ;
					
						if(module == null)
						{
							moduleDictionary.Remove(type);
							module = go.GetComponent<AppModule>();
							moduleDictionary.Add(type,module);
						}
						else
						{
							GameObject.Destroy(go);
						}
                } else {
                        module = go.GetComponent<AppModule>();
                        moduleDictionary.Add(type, module);
                }
                
                module.Type = type;
                module.Show(data);

                // Sent after module.Show, so listeners see the panel already shown.
                DispathcEvent(new ModuleEvent("show", type, null));
        }

        public static bool HasEventListener(string type)
        {
                return _eventDispatcher.HasEventListener(type);
        }

        public static void AddEventListener(string type, Action<BaseEvent> listener)
        {
                _eventDispatcher.AddEventListener(type, listener);
        }

        public static void RemoveEventListener(string type, Action<BaseEvent> listener)
        {
                _eventDispatcher.RemoveEventListener(type, listener);
        }

        public static void DispathcEvent(BaseEvent evt)
        {
                _eventDispatcher.DispatchEvent(evt);
        }
}
