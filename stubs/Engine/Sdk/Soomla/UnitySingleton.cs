// Stand-in for the Soomla plug-ins' UnitySingleton (namespace Soomla), the base of
// src/Soomla/Traceback/Singletons/CodeGeneratedSingleton.cs and SceneSingleton.cs, written from
// what src/Soomla/Traceback calls: GetSynchronousCodeGeneratedInstance<T>() finds the one live
// instance of T or creates it on a new GameObject, then lets it initialise itself.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
    public abstract class UnitySingleton : MonoBehaviour
    {
        private static readonly Dictionary<Type, UnitySingleton> instances = new Dictionary<Type, UnitySingleton>();

        /// <summary>
        /// True keeps the instance alive when scenes change.
        /// </summary>
        protected virtual bool DontDestroySingleton
        {
            get { return false; }
        }

        protected virtual void InitAfterRegisteringAsSingleInstance()
        {
        }

        public static T GetSynchronousCodeGeneratedInstance<T>() where T : UnitySingleton
        {
            UnitySingleton existing;
            if (instances.TryGetValue(typeof(T), out existing) && existing != null)
            {
                return (T)existing;
            }

            T instance = FindObjectOfType<T>();
            if (instance == null)
            {
                GameObject holder = new GameObject(typeof(T).Name);
                instance = holder.AddComponent<T>();
            }

            instances[typeof(T)] = instance;
            if (instance.DontDestroySingleton)
            {
                DontDestroyOnLoad(instance.gameObject);
            }
            instance.InitAfterRegisteringAsSingleInstance();
            return instance;
        }
    }
}
