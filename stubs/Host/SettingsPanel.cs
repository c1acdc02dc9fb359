// Stand-in for the host program's settings panels: the builder records what it is asked to build
// (rows, groups, labels and the attributes behind them); it draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A recorded control: an attribute, or a labelled row or group of controls.</summary>
    public interface IViewModelAttribute
    {
        string Label { get; }

        IDriverAttribute Attribute { get; }

        IEnumerable<IViewModelAttribute> Children { get; }
    }

    public interface IInstrumentPanelsTierTwoListItem
    {
        string ShortName { get; }

        string Name { get; }

        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public interface ISettingsPanelBuilder
    {
        /// <summary>The host's file dialog: the file the user chose, or null when cancelled.</summary>
        string ShowOpenFileDialog(string title);
    }

    public interface ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows, Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    public interface ITierTwoSettingsPanelBuilder : ISettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, List<(string enabledTag, string indexTag)> tags);

        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary);

        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupLabel, List<IViewModelAttribute> attributes);

        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> groups);

        IEnumerable<IViewModelAttribute> CreateListModeControlViewModelAttributes(IList<ListModeControlColumnParameters> columns);

        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string[] tags);
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public class MeasurementSettingsPanel
    {
        public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string shortName, string name, MeasurementSettingsPanel.ViewModelAttributeListCreatorDelegate creator)
        {
            return new InstrumentPanelsTierTwoListItem(shortName, name, creator);
        }

        private sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly MeasurementSettingsPanel.ViewModelAttributeListCreatorDelegate _creator;

            public InstrumentPanelsTierTwoListItem(string shortName, string name, MeasurementSettingsPanel.ViewModelAttributeListCreatorDelegate creator)
            {
                ShortName = shortName;
                Name = name;
                _creator = creator;
            }

            public string ShortName { get; }

            public string Name { get; }

            public IEnumerable<IViewModelAttribute> CreateViewModelAttributes() => _creator();
        }
    }

    public class ListModeControlColumnParameters
    {
        public ListModeControlColumnParameters(IDriverAttribute attribute)
        {
            Attribute = attribute;
        }

        public IDriverAttribute Attribute { get; }
    }

    public static class ListModeControlColumnParametersFactory
    {
        public static IList<ListModeControlColumnParameters> CreateListModeControlColumnParameters(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return SettingsPanelBuilder.Find(tags, attributeDictionary).Select(attribute => new ListModeControlColumnParameters(attribute)).ToList();
        }
    }

    public sealed class ViewModelAttribute : IViewModelAttribute
    {
        private readonly Func<IEnumerable<IViewModelAttribute>> _children;

        public ViewModelAttribute(string label, IDriverAttribute attribute, Func<IEnumerable<IViewModelAttribute>> children = null)
        {
            Label = label;
            Attribute = attribute;
            _children = children ?? (() => Enumerable.Empty<IViewModelAttribute>());
        }

        public string Label { get; }

        public IDriverAttribute Attribute { get; }

        /// <summary>Evaluated on each read, so a collection's groups follow its count.</summary>
        public IEnumerable<IViewModelAttribute> Children => _children();
    }

    /// <summary>Records the panels it is asked to build; tags that no attribute has are left out.</summary>
    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        /// <summary>The file the host's file dialog answers with.</summary>
        public string SelectedFilePath { get; set; }

        public string ShowOpenFileDialog(string title) => SelectedFilePath;

        internal static IEnumerable<IDriverAttribute> Find(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Where(attributeDictionary.ContainsKey).Select(tag => attributeDictionary[tag]);
        }

        private static IViewModelAttribute Group(string label, IEnumerable<IViewModelAttribute> children)
        {
            List<IViewModelAttribute> list = children.ToList();
            return new ViewModelAttribute(label, null, () => list);
        }

        private static IEnumerable<IViewModelAttribute> FromAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            return attributes.Select(attribute => new ViewModelAttribute(attribute.Label, attribute)).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tagRows.Select(row => Group(string.Empty, FromAttributes(Find(row, attributeDictionary)))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, List<(string enabledTag, string indexTag)> tags)
        {
            return tags.Select(pair => Group(string.Empty, FromAttributes(Find(new[] { pair.enabledTag, pair.indexTag }, attributeDictionary)))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return FromAttributes(Find(tags, attributeDictionary));
        }

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupLabel, List<IViewModelAttribute> attributes)
        {
            return new[] { Group(groupLabel, attributes) };
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> groups)
        {
            return groups.Select(group => Group(group.Key, FromAttributes(Find(group.Value, attributeDictionary)))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateListModeControlViewModelAttributes(IList<ListModeControlColumnParameters> columns)
        {
            return new[] { Group(string.Empty, FromAttributes(columns.Select(column => column.Attribute))) };
        }

        /// <summary>The collection's count and index, then one group a index with the named attributes of that index.</summary>
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string[] tags)
        {
            if (!attributeCollectionDictionary.TryGetValue(indexTag, out IRepeatedAttributesCollection collection))
            {
                return new IViewModelAttribute[0];
            }
            return new[]
            {
                new ViewModelAttribute(collection.IndexAttribute.Label, null, () =>
                    FromAttributes(new[] { collection.CountAttribute, collection.IndexAttribute }.Where(attribute => tags.Contains(attribute.Tag)))
                    .Concat(collection.Groups.Select((group, index) => Group($"{collection.IndexAttribute.Label} {index}", FromAttributes(group.Attributes.Where(attribute => tags.Contains(attribute.Tag)))))))
            };
        }
    }
}
