using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Builds hardware objects by reflection from the verified XML. Element names are matched
    /// against the simple Name of the supplied types, with no namespace. Construction problems are
    /// reported at DEBUG level and usually produce null instead of an exception.
    /// </summary>
    public class LhwoBuilder
    {
        // Logical hardware types
        Type[] m_hwTypes;
        
        // Error manager
        private static HadsErrorBuilder m_ErrorReporter;

        //=====================================================================
        // Constructor
        //---------------------------------------------------------------------
        public LhwoBuilder()
        {
            // The reporter is static, so every builder shares the singleton, and each new builder
            // reassigns the same instance.
            m_ErrorReporter = HadsErrorBuilder.Instance;
        }

        //=====================================================================
        // Public member functions
        //---------------------------------------------------------------------
        // Create collection of logical hardware using verified xml data as
        // they are returned from the Hardware Inspector
        // The vxml is legacy in the Hardware Inspector but is relevant in HADS
        //---------------------------------------------------------------------
        public LogicalMeasHW[] ConstructHardwareObjects(XmlNode verifiedHw, Type[] hwTypes)
        {
            // Make the Type array available to the InstantiateObject methods
            m_hwTypes = hwTypes;

            // The XmlNode is copied into an XDocument so the rest of the class can work with LINQ
            // to XML. The node itself becomes the root.
            XDocument vxml = new XDocument();
            using (XmlWriter xw = vxml.CreateWriter())
            {
                verifiedHw.WriteTo(xw);
            }

            // Each child of the root is one device, and its element name is its type name.
            XElement hardware = vxml.Root;
            List<LogicalMeasHW> hardwareObjects = new List<LogicalMeasHW>();

            // Iterate through all devices in the verified xml
            // and invoke constructors for each item
            foreach (XElement hw in hardware.Elements())
            {
                string hwName = hw.Name.ToString();

                // Create the object
                LogicalMeasHW hardwareObject = (LogicalMeasHW)CreateObject(hwName);

                // CreateObject has already reported why the device could not be built
                if (hardwareObject == null)
                {
                    continue;
                }

                Type test = hardwareObject.GetType();
                // Populate the object with attribute data
                PopulateObjectFromXml(hardwareObject, hw, hwName);

                // Add the object to the return list
                hardwareObjects.Add(hardwareObject);
            }

            // One object per device element, in document order.
            return hardwareObjects.ToArray();
        }

        //=====================================================================
        // Private member functions
        //---------------------------------------------------------------------
        // Find class type and instantiate it if optional check to determine
        // if the class is a type of logical hardware is true
        // Special consideration added to instantiate generic classes
        private object CreateObject(string hwName, bool allowNonLhwoClasses = false)
        {
            // Instantiate an object of the hwName type
            // Find the named type from a type array and then instantiate
            Type type = m_hwTypes.Where(entry => entry.Name == hwName).FirstOrDefault();

            // Handle class is generic class
            if (type == null && hwName.Contains("Of"))
            {
                // Tried only when no type has exactly this name. A generic type's Name carries an
                // arity suffix, e.g. "Pair`2", so "PairOfInt32Double" can never match it directly.
                type = FindGenericType(m_hwTypes, hwName);
            }

            if (type == null)
            {
                m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, "Unable to create hardware object: " + hwName + " - Can't find type");
                return null;
            }

            // Make sure type hasn't been marked abstract
            if (type.IsAbstract)
            {
                m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, "Unable to create hardware object: " + hwName + " - Can't instantiate abstract types");
                return null;
            }

            // Optional check to make sure class is derived from LogicalMeasHW
            if (allowNonLhwoClasses == false)
            {
                // IsSubclassOf is false for LogicalMeasHW itself, so only derived types pass.
                if (type.IsSubclassOf(typeof(LogicalMeasHW)) == false)
                {
                    m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, "Unable to create hardware object: " + hwName + " - Not subclass of LogicalMeasHW");
                    return null;
                }
            }

            // Instantiate the class
            return InstantiateUsingDefConstructor(type, hwName);
        }

        // Identify a generic class in the type list matching an hwName
        // This is necessary because the naming convention for generic class
        // XML nodes was changed to nest the types to give full indication
        // of which class is instantiated with the generic placeholder.
        // This uses a regex to indentify a placeholder in the type name and
        // match the start of the hwName to the type name. Once idential match
        // is found the type is returned.
        private Type FindGenericType(IList<Type> hwTypes, string hwName)
        {
            // Seach the type list for a generic type with a name that
            // matches the leading part of hwName
            foreach (Type type in hwTypes)
            {
                if (type.IsGenericType)
                {
                    // Check for a 'placeholder' in the type name - 
                    // Test using regex
                    Regex rx = new Regex(@"^(.+)`[0-9]+$");
                    // For "Pair`2", group 1 is "Pair". The name qualifies when it starts with
                    // "PairOf".
                    Match m = rx.Match(type.Name);
                    if (m.Success)
                    {
                        // Check if the type name matches up to the placeholder
                        // of the hwName
                        if (hwName.StartsWith(m.Groups[1].Value + "Of"))
                        {
                            // The first qualifying generic type in array order wins.
                            return type;
                        }
                    }
                }
            }

            return null;
        }

        // Given a type and a name instantiate the class in a non-generic way
        private object InstantiateUsingDefConstructor(Type type, string hwName)
        {
            // Check for generic signature
            if (type.ContainsGenericParameters)
            {
                type = InstantiateGenericClass(type, hwName);
            }

            object objInstance = null;

            // Get the default constructor
            ConstructorInfo ctor = null;
            if (type != null)
            {
                // This finds only a public parameterless constructor. Value types never declare
                // one, so they fall through to Activator, which creates a default value.
                ctor = type.GetConstructor(new Type[] { });
            }

            if (ctor == null)
            {
                // Always invoke default (empty) constructor because 
                // constructors have already loaded state from XML
                try
                {
                    objInstance = Activator.CreateInstance(type);
                }
                catch (MissingMethodException)
                {
                    // Only a missing parameterless constructor is turned into a report. Other
                    // exceptions propagate.
                    m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, "Unable to create hardware object: " + hwName + " - No default constructor");
                    return null;
                }
            }
            else
            {
                objInstance = ctor.Invoke(new object[] { });
            }

            return objInstance;
        }


        // Given a type of a generic class and a supplied constructor name
        // create a a generic class
        // Create class instance
        private Type InstantiateGenericClass(Type type, string hwName)
        {
            // Disect hwName to determine List<XX> from whoXX where
            // 'who' is the non generic part of the class name
            // then to create instance of class
            Regex rx = new Regex(@"^(.+)`([0-9])+$");
            Match m = rx.Match(type.Name);
            if (m.Success)
            {
                // Check the naming matches the first part of the lhwo name
                if (hwName.StartsWith(m.Groups[1].Value + "Of"))
                {
                    // Strip the leading part of the type name
                    string genericArgs = hwName.Replace(m.Groups[1].Value + "Of", "");

                    // Number of generic arguments taken from the type name suffix
                    int numArgs = int.Parse(m.Groups[2].Value);

                    // Build a type array of arguments - parse types from name
                    Type[] generics = new Type[numArgs];

                    // Each argument consumes its type name from the front of genericArgs, in
                    // order. E.g. "Pair`2" with "PairOfInt32Double" leaves "Int32Double". That
                    // yields Int32 first, with "Double" left over, and then Double.
                    for (int i = 0; i < numArgs; i++)
                    {
                        Type arg = null;
                        // Find the largest qualified match - this help us get past
                        // primitive types like 'int'
                        foreach (Type t in m_hwTypes)
                        {
                            // The longest matching name wins. If both "Chan" and "ChannelSet" are
                            // listed, "ChannelSetX" resolves to ChannelSet and not Chan with
                            // "nelSetX" left over.
                            if (genericArgs.StartsWith(t.Name))
                            {
                                if (arg == null || arg.Name.Length < t.Name.Length)
                                {
                                    arg = t;
                                }
                            }
                        }

                        // If no match then check for standard .net types
                        if (arg != null)
                        {
                            generics[i] = arg;
                            genericArgs = genericArgs.Remove(0, arg.Name.Length);
                        }
                        else
                        {
                            // Check for known .NET Primitive types by name prefix
                            if (genericArgs.StartsWith("int"))
                            {
                                // Reached only when no listed type prefixes the text. Both the C#
                                // keyword and the CLR name are accepted, case-sensitively, and
                                // each branch removes exactly the prefix it matched: "int" is 3
                                // characters and "UInt32" is 6.
                                generics[i] = typeof(Int32);
                                genericArgs = genericArgs.Remove(0, 3);
                            }
                            else if (genericArgs.StartsWith("Int32"))
                            {
                                generics[i] = typeof(Int32);
                                genericArgs = genericArgs.Remove(0, 5);
                            }
                            else if (genericArgs.StartsWith("Int64"))
                            {
                                generics[i] = typeof(Int64);
                                genericArgs = genericArgs.Remove(0, 5);
                            }
                            else if (genericArgs.StartsWith("uint"))
                            {
                                generics[i] = typeof(UInt32);
                                genericArgs = genericArgs.Remove(0, 4);
                            }
                            else if (genericArgs.StartsWith("UInt32"))
                            {
                                generics[i] = typeof(UInt32);
                                genericArgs = genericArgs.Remove(0, 6);
                            }
                            else if (genericArgs.StartsWith("UInt64"))
                            {
                                generics[i] = typeof(UInt64);
                                genericArgs = genericArgs.Remove(0, 6);
                            }
                            else if (genericArgs.StartsWith("byte") || genericArgs.StartsWith("Byte"))
                            {
                                generics[i] = typeof(byte);
                                genericArgs = genericArgs.Remove(0, 4);
                            }
                            else if (genericArgs.StartsWith("float"))
                            {
                                generics[i] = typeof(float);
                                genericArgs = genericArgs.Remove(0, 5);
                            }
                            else if (genericArgs.StartsWith("Single"))
                            {
                                generics[i] = typeof(Single);
                                genericArgs = genericArgs.Remove(0, 6);
                            }
                            else if (genericArgs.StartsWith("double") || genericArgs.StartsWith("Double"))
                            {
                                generics[i] = typeof(double);
                                genericArgs = genericArgs.Remove(0, 6);
                            }
                        }
                    }

                    // return generic class
                    return type.MakeGenericType(generics);
                }
                else
                    return null; // if not match found

            }
            else
                return null; // if not match is found

        }

        // Populate a class by setting their attributes from the
        // XmlElement. This class checks whether the attribute (member)
        // is a field or a property and then sets the value according to
        // the renderer type.
        private void PopulateObjectFromXml(object target, XElement memberXml, string hwName)
        {
            // This uses the runtime type, so members declared on derived classes are found.
            Type type = target.GetType();

            // Loop for each element in xml
            foreach (XElement member in memberXml.Elements())
            {
                // Non-public and static members are included. A static member set here is shared
                // by all instances.
                MemberInfo[] members = type.GetMember(member.Name.ToString(), BindingFlags.NonPublic | BindingFlags.Instance
                                                                            | BindingFlags.Public | BindingFlags.Static);
                if (members.Length < 1)
                {
                    // Report error
                    m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, string.Format("Problem building {0} - Can't access member: {1}", hwName, member.Name.ToString()));
                    continue;
                }
                
                MemberInfo mi = members[0];
                bool success = false;

                switch (mi.MemberType)
                {
                    case MemberTypes.Field:
                        success = SetFieldValue(target, member, (FieldInfo)mi);
                        break;
                    case MemberTypes.Property:
                        success = SetPropValue(target, member, (PropertyInfo)mi);
                        break;
                    // This leaves success false, so the generic "Error setting" report below is
                    // also written.
                    default:

                        m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, string.Format("Problem building {0} - Not setup to build type of member: {1}", hwName, member.Name.ToString()));
                        break;
                }

                if (!success)
                {
                    // Report error
                    m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, string.Format("Problem building {0} - Error setting {1}", hwName, member.Name.ToString()));
                }
            }

            // Also check for attributes
            if (memberXml.HasAttributes == true)
            {
                foreach (XAttribute att in memberXml.Attributes())
                {
                    // GetMembers() returns public members only. An attribute therefore reaches
                    // only public members that carry XmlAttributeAttribute.
                    MemberInfo[] members = type.GetMembers();

                    foreach (MemberInfo member in members)
                    {
                        // Only act on members with AttrbuteAttributes
                        object[] attributes = member.GetCustomAttributes(typeof(XmlAttributeAttribute), true);

                        if (attributes != null && attributes.Length > 0)
                        {
                            // XmlAttributeAttribute "attribute" in [...] notation
                            foreach (XmlAttributeAttribute attribute in attributes)
                            {

                                // The names of XML attributes do not map to the names of class members prefixed with 'm_'
                                if (attribute.AttributeName == att.Name || (attribute.AttributeName == null && member.Name == att.Name))
                                {
                                    // Only one of these is non-null. The switch uses whichever one
                                    // matches the member kind and ignores any other member kind.
                                    FieldInfo fi = member as FieldInfo;
                                    PropertyInfo pi = member as PropertyInfo;

                                    // Supported property types
                                    switch (member.MemberType)
                                    {
                                        case MemberTypes.Field:
                                            // The raw attribute string is assigned without
                                            // conversion, so mapped members must accept a string.
                                            fi.SetValue(target, att.Value);
                                            break;
                                        case MemberTypes.Property:
                                            pi.SetValue(target, att.Value, null);
                                            break;
                                    }

                                    // Only the first matching XmlAttributeAttribute on a member is
                                    // applied.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

        }

        // Set the value of field member
        private bool SetFieldValue(object hardware, XElement memberXml, FieldInfo member)
        {
            object val = GetTypedDataValue(memberXml, member);

            // A null value counts as failure. The member keeps its current value and the caller
            // reports it.
            if (val != null)
            {
                member.SetValue(hardware, val);
                return true;
            }

            return false;
        }

        // Set the value of property member
        private bool SetPropValue(object hardware, XElement memberXml, PropertyInfo member)
        {
            object val = GetTypedDataValue(memberXml, member);

            if (val != null)
            {
                member.SetValue(hardware, val, null);
                return true;
            }

            return false;
        }

        // Get a data value of a type
        private object GetTypedDataValue(XElement memberXml, MemberInfo member, Type type = null)
        {
            // Optional type - done when arrays are created
            if (type == null)
                type = GetMemberType(member);

            // If memberXml has child elements then it is a complex type
            if (memberXml.HasElements == true)
            {
                // Only List<T> and SerializableDictionary are special-cased. Any other generic
                // type is treated as a plain class and populated from its child elements.
                if (type.IsGenericType)
                {
                    // Determine how to set the values of the renderer based
                    // on the renderer type

                    if (type.GetGenericTypeDefinition() == typeof(SerializableDictionary<,>).GetGenericTypeDefinition())
                    {
                        return CreateSerializeableDictionaryFromXml(memberXml, member);
                    }
                    else if (type.GetGenericTypeDefinition() == typeof(List<>).GetGenericTypeDefinition())
                    {
                        return CreateListFromXml(memberXml, member);
                    }
                    else
                    {
                        return CreateAndPopulateClass(memberXml, member);
                    }

                }
                else if (type.IsArray)
                {
                    // In every branch here the member's own type is used. The type override
                    // applies only in the leaf branch below.
                    return CreateArray(memberXml, member);
                }
                else
                {
                    return CreateAndPopulateClass(memberXml, member);
                }

            }
            else
            {
                // Must be simple type and no child nodes

                // Strings need special handling since converters will interpret
                // XML markup and cause failure
                if (type == typeof(string))
                {
                    // With no child elements this is the element's text, and an empty element
                    // gives "".
                    return memberXml.Value;
                }

                // ConvertFrom(object) uses the current culture, so numeric text is read with the
                // thread's decimal separator. Text the converter can't parse throws out of the
                // whole build instead of being reported.
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                if (converter != null && converter.CanConvertFrom(typeof(string)))
                {
                    return converter.ConvertFrom(memberXml.Value);
                }

                // Check for a type attribute that will describe a built-in logical hardware object
                XAttribute typeAtt = memberXml.Attributes().FirstOrDefault(a => a.Name.LocalName == "type");
                if (typeAtt != null)
                {
                    // The type may be any listed, non-abstract class, not only logical hardware.
                    // The object is not populated, because the element has no children.
                    return CreateObject(typeAtt.Value, true);
                }
                else
                {
                    m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, string.Format("Problem building - Error setting {0}", member.Name.ToString()));
                    return null;
                }
            }
        }

        // Create class member from xml node
        // No fancy officialSerialNumber and SerialNumber properties invoked
        private object CreateAndPopulateClass(XElement memberXml, Type type)
        {
            string hwName = memberXml.Name.ToString();
            // The element name serves only in error reports here.
            object entry = InstantiateUsingDefConstructor(type, hwName);
            // This recurses, so nested objects are built depth-first.
            PopulateObjectFromXml(entry, memberXml, hwName);
            return entry;
        }

        // Create class member from xml node with MemberInfo
        // No fancy officialSerialNumber and SerialNumber properties invoked
        private object CreateAndPopulateClass(XElement memberXml, MemberInfo member)
        {
            Type type = GetMemberType(member);
            return CreateAndPopulateClass(memberXml, type);
        }

        // Create an array
        private Array CreateArray(XElement memberXml, MemberInfo member)
        {
            // Every child element becomes one array slot in document order, whatever its name.
            Type elementType = GetMemberType(member).GetElementType();

            // Number of elements
            int nElements = memberXml.Elements().Count();

            // Create a new array
            Array arr = Array.CreateInstance(elementType, nElements);

            int i = 0;
            foreach (XElement elem in memberXml.Elements())
            {
                // Children with their own elements become objects. Leaves are converted as the
                // element type.
                if (elem.HasElements == true)
                {
                    arr.SetValue(CreateAndPopulateClass(elem, elementType), i++);
                }
                else
                {
                    arr.SetValue(GetTypedDataValue(elem, member, elementType), i++);
                }
            }

            return arr;
        }

        // Create a serializable dictionary from an XML element
        private object CreateSerializeableDictionaryFromXml(XElement memberXml, MemberInfo member)
        {
            Type type = GetMemberType(member);
            Type[] types = type.GetGenericArguments();

            // Get XML parsing methods from the dictionary type
            object newDict = Activator.CreateInstance(type);

            // ReadXml is invoked through reflection because the closed dictionary type is known
            // only at run time.
            MethodInfo m = type.GetMethod("ReadXml");

            // Create an XML reader from the element
            // then create an IDictionary instance from the XML reader
            using (XmlReader reader = memberXml.CreateReader())
            {
                // bug in SerializableDictionary::Serialize(XmlWriter xw) method
                // or SerializableDictionary::GetSchemaSerializable() method
                // causes the schema to not acknowledge the document element
                // but .Net doesn't compain - instead throws an exception...
                reader.Read();

                // Invoke the deserializer - don't have to cast to specific
                // type as specific type was checked elsewhere
                m.Invoke(newDict, new object[] { reader });
            }

            return newDict;
        }


        // Create a  List<>
        private object CreateListFromXml(XElement memberXml, MemberInfo member)
        {
            Type type = GetMemberType(member);
            Type elementType = type.GetGenericArguments()[0];

            object list = Activator.CreateInstance(type);

            // Only children named after the element type's simple Name are taken, e.g. "Int32" for
            // List<int>. Differently named children are ignored.
            if (memberXml.Elements(elementType.Name).Count() > 0)
            {

                foreach (XElement elem in memberXml.Elements(elementType.Name))
                {
                    if (elem.HasElements == true)
                    {
                        ((IList)list).Add(CreateAndPopulateClass(elem, elementType));
                    }
                    else
                    {
                        ((IList)list).Add(GetTypedDataValue(elem, member, elementType));
                    }
                }

            }
            else
            {
                // No items only produces a report. An empty list is still returned.
                m_ErrorReporter.insertConstructionReport(ReportEnumType.DEBUG, string.Format("No elements found for property {0} of type {1}", member.Name, elementType.Name));
            }

            // Never null, so the setter always treats a list as success.
            return list;
        }

        // Get the type of a member (property, field) from the passed member
        private Type GetMemberType(MemberInfo member)
        {
            Type type = null;

            if (member is FieldInfo)
            {
                type = (member as FieldInfo).FieldType;
            }
            else if (member is PropertyInfo)
            {
                type = (member as PropertyInfo).PropertyType;
            }

            // This is null for anything other than a field or property.
            return type;
        }


    }
}
