using System;
using System.Linq;

namespace PelraRel.Physics
{
    /// <summary>
    /// Creates the verifier a CustomVerifier value names: a type name (full, or a name in
    /// PelraRel.Physics or HADS), optionally followed by ":" and constructor arguments separated
    /// by ",", e.g. "OrdinalKeyRequirement:2" or "LatchValueKeyRequirement:BoardRev,3". Integer
    /// arguments are passed as int, the others as string.
    /// </summary>
    internal static class CustomVerifierFactory
    {
        public static T Create<T>(string key) where T : class
        {
            string[] parts = key.Split(new[] { ':' }, 2);
            string typeName = parts[0].Trim();
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(typeName) ?? a.GetType("PelraRel.Physics." + typeName) ?? a.GetType("HADS." + typeName))
                .FirstOrDefault(t => t != null);
            if (type == null || !typeof(T).IsAssignableFrom(type))
            {
                throw new ArgumentException("No " + typeof(T).Name + " named " + typeName);
            }
            object[] args = parts.Length > 1
                ? parts[1].Split(',').Select(a => { int i; return int.TryParse(a.Trim(), out i) ? (object)i : a.Trim(); }).ToArray()
                : new object[0];
            return (T)Activator.CreateInstance(type, args);
        }
    }
}
