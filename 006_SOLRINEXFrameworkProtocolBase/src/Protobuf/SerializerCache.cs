using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ProtoBuf.Meta;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// Serializers for proto contracts, built once per root contract. The protobuf model is made
    /// from the project's own ProtoContract/ProtoMember attributes: each contract's members by
    /// their numbers, and each derived contract as a sub-type of its base by its contract tag.
    /// </summary>
    public static class SerializerCache
    {
        private static readonly object s_Lock = new object();
        private static readonly Dictionary<Type, TypeModel> s_ProtoModels = new Dictionary<Type, TypeModel>();
        private static readonly Dictionary<Type, XmlSerializer> s_XmlSerializers = new Dictionary<Type, XmlSerializer>();

        /// <summary>
        /// The protobuf model of T's root contract (with all its sub-types).
        /// </summary>
        public static TypeModel GetProto<T>()
        {
            Type root = typeof(T).GetRootProtoType();
            lock (s_Lock)
            {
                TypeModel model;
                if (!s_ProtoModels.TryGetValue(root, out model))
                {
                    var runtimeModel = RuntimeTypeModel.Create();
                    // Serializers run as reflection, not emitted IL: Mono's IL emit is not safe
                    // when several models compile at once.
                    runtimeModel.AutoCompile = false;
                    AddContract(runtimeModel, root, new HashSet<Type>());
                    model = runtimeModel;
                    s_ProtoModels.Add(root, model);
                }
                return model;
            }
        }

        public static XmlSerializer GetXml<T>()
        {
            return GetXml(typeof(T));
        }

        /// <summary>
        /// XmlSerializer of type that also knows every contract derived from its root.
        /// </summary>
        public static XmlSerializer GetXml(Type type)
        {
            lock (s_Lock)
            {
                XmlSerializer serializer;
                if (!s_XmlSerializers.TryGetValue(type, out serializer))
                {
                    Type root = type.GetRootProtoType();
                    Type[] extraTypes = GetDerivedContracts(root).Where(t => t != type).ToArray();
                    serializer = new XmlSerializer(type, extraTypes);
                    s_XmlSerializers.Add(type, serializer);
                }
                return serializer;
            }
        }

        #region Model building

        /// <summary>
        /// Adds root, its sub-types, and the contracts their members use.
        /// </summary>
        private static void AddContract(RuntimeTypeModel model, Type root, HashSet<Type> added)
        {
            if (!added.Add(root))
            {
                return;
            }

            List<Type> hierarchy = new List<Type> { root };
            hierarchy.AddRange(GetDerivedContracts(root));

            var memberTypes = new List<Type>();
            foreach (Type type in hierarchy)
            {
                added.Add(type);
                MetaType metaType = model.Add(type, false);
                metaType.UseConstructor = !type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                IEnumerable<MemberInfo> members = type.GetProperties(flags).Cast<MemberInfo>().Concat(type.GetFields(flags));
                foreach (MemberInfo member in members.OrderBy(m => GetMemberTag(m)))
                {
                    int iTag = GetMemberTag(member);
                    if (iTag <= 0)
                    {
                        continue;
                    }
                    metaType.Add(iTag, member.Name);
                    memberTypes.Add(member is PropertyInfo ? ((PropertyInfo) member).PropertyType : ((FieldInfo) member).FieldType);
                }
            }

            // Sub-types are registered on their direct base, by their contract tag.
            foreach (Type type in hierarchy.Skip(1))
            {
                model[type.BaseType].AddSubType(GetContract(type).Tag, type);
            }

            foreach (Type memberType in memberTypes.SelectMany(GetContractTypes))
            {
                AddContract(model, memberType.GetRootProtoType(), added);
            }
        }

        /// <summary>
        /// Contract types a member type holds: itself, an array element, or generic arguments.
        /// </summary>
        private static IEnumerable<Type> GetContractTypes(Type type)
        {
            if (type.IsArray)
            {
                return GetContractTypes(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                return type.GetGenericArguments().SelectMany(GetContractTypes);
            }
            return GetContract(type) != null ? new[] { type } : new Type[0];
        }

        private static int GetMemberTag(MemberInfo member)
        {
            var attribute = (ProtoMemberAttribute) Attribute.GetCustomAttribute(member, typeof(ProtoMemberAttribute), false);
            return attribute == null ? 0 : attribute.Tag;
        }

        internal static ProtoContractAttribute GetContract(Type type)
        {
            return (ProtoContractAttribute) Attribute.GetCustomAttribute(type, typeof(ProtoContractAttribute), false);
        }

        /// <summary>
        /// All contracts derived from root, bases before their sub-types, found in root's
        /// assembly and in the loaded assemblies that reference it.
        /// </summary>
        private static IEnumerable<Type> GetDerivedContracts(Type root)
        {
            Assembly rootAssembly = root.Assembly;
            string sRootAssembly = rootAssembly.GetName().Name;
            IEnumerable<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == rootAssembly || a.GetReferencedAssemblies().Any(n => n.Name == sRootAssembly));

            return assemblies.SelectMany(GetLoadableTypes)
                             .Where(t => t != root && IsContractDerivedFrom(t, root))
                             .OrderBy(GetDepth)
                             .ToList();
        }

        /// <summary>
        /// The contract attribute is checked first, so types that cannot be loaded here (e.g.
        /// they need an assembly Mono lacks) are seldom touched; those that still fail are skipped.
        /// </summary>
        private static bool IsContractDerivedFrom(Type type, Type root)
        {
            try
            {
                return type.IsClass && GetContract(type) != null && root.IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static int GetDepth(Type type)
        {
            int iDepth = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                iDepth++;
            }
            return iDepth;
        }

        internal static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        #endregion
    }

    public static class ProtoTypeExtensions
    {
        /// <summary>
        /// The top-most contract of type's base chain (type itself when its base is no contract).
        /// </summary>
        public static Type GetRootProtoType(this Type type)
        {
            Type root = type;
            while (root.BaseType != null && SerializerCache.GetContract(root.BaseType) != null)
            {
                root = root.BaseType;
            }
            return root;
        }
    }
}
