/*
 * Finds a handler for a command code by reflection: it instantiates every concrete subclass of T
 * in T's assembly, caches the first instance per code in a static dictionary, then looks up the
 * requested code.
 */
using System.Collections.Generic;
using System;

using System.Linq;
using log4net;
using System.Reflection;
using ObreTra.Common;

namespace ObreTra.HandleRecStrategy
{
    public class StrategyInstanceFactory<T> where T : class
    {
        private static Dictionary<TcpInterfaceCodeEnum, T> dicContextCommands = new Dictionary<TcpInterfaceCodeEnum, T>();

        public T CreateInstanceBySubClass(TcpInterfaceCodeEnum taskType)
        {
            Type baseT = typeof(T);
            Assembly baseAssemly = baseT.Assembly;
            Type[] tempTypes = baseAssemly.GetTypes();
            foreach (Type item in tempTypes)
            {
                if (item.IsClass && !item.IsAbstract && item.IsSubclassOf(baseT))
                {
                    // New instances are built on every call; once a code is cached, later ones are
                    // discarded.
                    T instance = Activator.CreateInstance(item) as T;
                    // The key comes from the class name, not the CommandType value, since
                    // DeclaringType of the overriding property is the class itself; a class name
                    // that is no enum member makes Enum.Parse throw.
                    TcpInterfaceCodeEnum commandCode = (TcpInterfaceCodeEnum)Enum.Parse(typeof(TcpInterfaceCodeEnum), item.GetProperty("CommandType").DeclaringType.Name);
                    if (instance != null)
                    {
                        if (!dicContextCommands.ContainsKey(commandCode))
                        {
                            dicContextCommands.Add(commandCode, instance); ;
                        }
                    }
                }
            }
            // An unknown code yields the default pair, so the result is null.
            return dicContextCommands.Where(c => c.Key == taskType).FirstOrDefault().Value;
        }

    }
}
