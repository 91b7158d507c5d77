using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PelraRel.Physics.Logging;

namespace PelraRel.Physics
{
    /// <summary>
    /// One requirement read by RequirementsFactory: a name, a Requires expression over hardware,
    /// and optional Family, Options and CustomVerifier entries. The expressions use "+" for AND,
    /// "|" for OR and a leading "!" for NOT, e.g. "ADC|DIG+!SIM". A Requires term that is a Type
    /// name of the requirement is looked for among the hardware types (the mapped type name), any
    /// other term among the hardware names, where "ADC" also matches the ordinal names "ADC_1",
    /// "ADC_2". An empty expression is always met.
    /// </summary>
    [Serializable]
    public class GeneralRequirement
    {
        private static readonly Regex sm_BoardNameSuffixRegex = new Regex(@"^(?<prefix>\w+)_(?<suffix>\w+)");

        private bool m_Valid;
        private List<string> m_MatchedHardwareNames = new List<string>();

        public GeneralRequirement(string name, string requires, string customRequires, string family, string options, Hashtable typeMap)
        {
            Name = name;
            Requires = requires;
            CustomRequires = customRequires;
            Family = family;
            Options = options;
            TypeMap = typeMap ?? new Hashtable();
        }

        public string Name { get; private set; }
        public string Requires { get; private set; }
        public string CustomRequires { get; private set; }
        public string Family { get; private set; }
        public string Options { get; private set; }
        public Hashtable TypeMap { get; private set; }

        /// <summary>The Requires terms (not negated) found by the last check.</summary>
        public string[] MatchedHardwareNames
        {
            get { return m_MatchedHardwareNames.ToArray(); }
        }

        /// <summary>Result of the last CheckRequirements.</summary>
        public bool IsValid()
        {
            return m_Valid;
        }

        /// <summary>
        /// Checks family, options and hardware. With useCustomVerifier and a CustomVerifier set,
        /// the verifier's answer is the result (it may run the plain check by calling this with
        /// false).
        /// </summary>
        public bool CheckRequirements(string[] hwMgrTypesAsStrings, string[] hwNamesAsStrings, string family, string[] options, bool useCustomVerifier)
        {
            m_MatchedHardwareNames.Clear();
            try
            {
                if (useCustomVerifier && !String.IsNullOrEmpty(CustomRequires))
                {
                    ICustomGeneralRequirementVerifier verifier = CreateVerifier(CustomRequires);
                    m_Valid = verifier != null &&
                        verifier.CheckRequirements(this, hwMgrTypesAsStrings, hwNamesAsStrings, family, options);
                }
                else
                {
                    m_Valid = FamilyMatches(family) &&
                        Evaluate(Options, term => options != null && options.Contains(term), null) &&
                        Evaluate(Requires, term => HardwarePresent(term, hwMgrTypesAsStrings, hwNamesAsStrings), m_MatchedHardwareNames);
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException("GeneralRequirement " + Name, e);
                m_Valid = false;
            }
            return m_Valid;
        }

        private bool FamilyMatches(string family)
        {
            if (String.IsNullOrEmpty(Family))
                return true;
            return Family.Split('|', ',').Any(f => f.Trim() == family);
        }

        private bool HardwarePresent(string term, string[] types, string[] names)
        {
            if (TypeMap.ContainsKey(term))
            {
                string type = (string)TypeMap[term];
                return types != null && types.Any(t => t == type || t.EndsWith("." + type));
            }
            if (names == null)
                return false;
            foreach (string name in names)
            {
                Match m = sm_BoardNameSuffixRegex.Match(name);
                if (name == term || (m.Success && m.Groups["prefix"].Value == term))
                    return true;
            }
            return false;
        }

        /// <summary>AND of "+" terms, each an OR of "|" alternatives; found terms go into matched.</summary>
        private static bool Evaluate(string expression, Func<string, bool> present, List<string> matched)
        {
            if (String.IsNullOrEmpty(expression) || expression.Trim().Length == 0)
                return true;
            bool result = true;
            foreach (string andTerm in expression.Split('+'))
            {
                bool any = false;
                foreach (string alternative in andTerm.Split('|'))
                {
                    string term = alternative.Trim();
                    bool negated = term.StartsWith("!");
                    if (negated)
                        term = term.Substring(1).Trim();
                    bool found = present(term);
                    if (found && !negated && matched != null && !matched.Contains(term))
                        matched.Add(term);
                    any |= negated ? !found : found;
                }
                result &= any;
            }
            return result;
        }

        /// <summary>
        /// The CustomVerifier value names a type implementing ICustomGeneralRequirementVerifier
        /// (full name, or a name in PelraRel.Physics), optionally followed by ":" and constructor
        /// arguments separated by ",", e.g. "OrdinalRequirement:2".
        /// </summary>
        private static ICustomGeneralRequirementVerifier CreateVerifier(string key)
        {
            string[] parts = key.Split(new[] { ':' }, 2);
            string typeName = parts[0].Trim();
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(typeName) ?? a.GetType("PelraRel.Physics." + typeName))
                .FirstOrDefault(t => t != null);
            if (type == null || !typeof(ICustomGeneralRequirementVerifier).IsAssignableFrom(type))
                return null;
            object[] args = parts.Length > 1
                ? parts[1].Split(',').Select(a => { int i; return int.TryParse(a.Trim(), out i) ? (object)i : a.Trim(); }).ToArray()
                : new object[0];
            return (ICustomGeneralRequirementVerifier)Activator.CreateInstance(type, args);
        }
    }
}
