// Stand-in for the host program's repeated attribute collections: a count attribute, an index
// attribute and one group per index, made by the plug-in's create-instance delegate.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public static class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
        {
            return new RepeatedAttributesCollection(countAttribute, indexAttribute, createInstance);
        }

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly CreateInstanceDelegate _createInstance;
            private readonly List<IRepeatedAttributeGroup> _groups = new List<IRepeatedAttributeGroup>();

            public RepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
            {
                CountAttribute = countAttribute;
                IndexAttribute = indexAttribute;
                _createInstance = createInstance;
            }

            public IDriverAttribute CountAttribute { get; }

            public IDriverAttribute IndexAttribute { get; }

            /// <summary>Groups are added or removed to follow the count attribute's current value.</summary>
            public IReadOnlyList<IRepeatedAttributeGroup> Groups
            {
                get
                {
                    int count = (int)Math.Max(0, ((Attribute<long>)CountAttribute).CurrentValue);
                    while (_groups.Count < count)
                    {
                        _groups.Add(_createInstance(this, _groups.Count));
                    }
                    _groups.RemoveRange(count, _groups.Count - count);
                    if (IndexAttribute is EnumAttribute<long> indexAttribute)
                    {
                        indexAttribute.EnumValues = Enumerable.Range(0, Math.Max(count, 1)).ToDictionary(index => (long)index, index => new EnumValueInformation(index.ToString()));
                    }
                    return _groups;
                }
            }

            public void QueryCountAttributes(IDriverOperations driverOperations, IRepeatedAttributeSourceManager collectionManager)
            {
                CountAttribute.Query(driverOperations, null);
                foreach (IRepeatedAttributesCollection collection in Groups.SelectMany(group => group.Collections))
                {
                    collection.QueryCountAttributes(driverOperations, collectionManager);
                }
            }

            public void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities)
            {
                CountAttribute.CheckState(modeAttributes, deviceCapabilities);
                IndexAttribute.CheckState(modeAttributes, deviceCapabilities);
                foreach (IRepeatedAttributeGroup group in Groups)
                {
                    foreach (IDriverAttribute attribute in group.Attributes)
                    {
                        attribute.CheckState(modeAttributes, deviceCapabilities);
                    }
                    foreach (IRepeatedAttributesCollection collection in group.Collections)
                    {
                        collection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
                    }
                }
            }
        }
    }

    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections = null)
        {
            return new RepeatedAttributeGroup(attributes.ToList(), (collections ?? Enumerable.Empty<IRepeatedAttributesCollection>()).ToList());
        }

        private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
        {
            public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections)
            {
                Attributes = attributes;
                Collections = collections;
            }

            public IEnumerable<IDriverAttribute> Attributes { get; }

            public IEnumerable<IRepeatedAttributesCollection> Collections { get; }
        }
    }

    public static class RepeatedAttributesCollectionExtensions
    {
        /// <summary>Every attribute in the groups of the collections, nested ones included, with its instance label.</summary>
        public static IEnumerable<(IDriverAttribute attribute, string instance)> GetGroupAttributes(this IEnumerable<IRepeatedAttributesCollection> collections, string parentInstance = "")
        {
            foreach (IRepeatedAttributesCollection collection in collections)
            {
                for (int index = 0; index < collection.Groups.Count; index++)
                {
                    string instance = $"{parentInstance}{collection.IndexAttribute.Label} {index}";
                    foreach (IDriverAttribute attribute in collection.Groups[index].Attributes)
                    {
                        yield return (attribute, instance);
                    }
                    foreach ((IDriverAttribute attribute, string instance) nested in collection.Groups[index].Collections.GetGroupAttributes(instance + ", "))
                    {
                        yield return nested;
                    }
                }
            }
        }
    }
}
