/*
 * Builds the WLAN attribute descriptions for per-user OFDM settings. It produces one repeated
 * collection whose count attribute is "Number of Users" and whose index attribute is "User Index".
 * Each user is represented by a group of MCS index, RU size and RU offset attributes.
 * CreateModeRepeatedAttributesCollections returns that collection and passes CreateUserInstance as
 * the group builder, which gets its attribute list from CreateUserAttributes. Every attribute sits
 * under one folder name and is addressed by a selector dictionary that fixes the signal to 0;
 * per-user attributes also carry the user's index.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal
{
    internal static class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Shared folder label, so the count, the index and every per-user attribute appear
        /// together.
        /// </summary>
        private const string UserModeFolder = "Wlan User Configurations";

        /// <summary>
        /// Returns a list holding exactly one collection. The count attribute is range-limited from
        /// 1 up to int.MaxValue, and both control attributes are visible only for 802.11ac, ax and
        /// be.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The user index enum lists only the value 0. Its selector, like the count's, has no
            // "WLANUser" entry because it addresses the collection as a whole rather than a single
            // user.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.Commit,
                    10485784,
                    new Dictionary<string, int> { { "WLANSignal", 0 } },
                    true,
                    false,
                    "Number of Users",
                    AttributeTag.OFDM_Advanced_NumberofUsers.ToString(),
                    UserModeFolder,
                    new StandardBasedVisibilityStateChecker(new List<StandardEnum>
                    {
                        StandardEnum.WLAN80211ac,
                        StandardEnum.WLAN80211ax,
                        StandardEnum.WLAN80211be,
                    }),
                    1L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1L, int.MaxValue),
                    true),
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.Immediate,
                    0,
                    new Dictionary<string, int> { { "WLANSignal", 0 } },
                    false,
                    false,
                    "User Index",
                    AttributeTag.OFDM_Advanced_UserIndex.ToString(),
                    UserModeFolder,
                    new StandardBasedVisibilityStateChecker(new List<StandardEnum>
                    {
                        StandardEnum.WLAN80211ac,
                        StandardEnum.WLAN80211ax,
                        StandardEnum.WLAN80211be,
                    }),
                    new Dictionary<long, string>()
                    {
                        {0L, "0"},
                    },
                    0L,
                    true,
                    false),
                CreateUserInstance));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Signature matches the builder handed to the factory above. Each call runs the attribute
        /// factories anew with fresh selector dictionaries and checkers for the given index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> repeatedAttributes = CreateUserAttributes(index);
            // Users hold no nested repeated collections, so an empty list is passed rather than
            // null.
            List<IRepeatedAttributesCollection> repeatedAttributesCollections =
                new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(repeatedAttributes,
                repeatedAttributesCollections);
        }

        /// <summary>
        /// The index goes into every selector as "WLANUser", and this is what ties each attribute
        /// to one user. For example, index 2 yields { WLANSignal 0, WLANUser 2 }.
        /// </summary>
        private static List<IDriverAttribute> CreateUserAttributes(int index)
        {
            List<IDriverAttribute> repeatedAttributes = new List<IDriverAttribute>();
            // MCS index is range-checked from 0 through 31. Unlike the RU attributes, it is also
            // visible for 802.11ac.
            repeatedAttributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Commit,
                10485785,
                new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANUser", index } },
                true,
                false,
                "MCS Index",
                AttributeTag.OFDM_Advanced_MCSIndex.ToString(),
                UserModeFolder,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>
                {
                    StandardEnum.WLAN80211ac,
                    StandardEnum.WLAN80211ax,
                    StandardEnum.WLAN80211be,
                }),
                0L,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(0L, 31L),
                true));
            // Keys of combined resource units are the sums of their parts: "52+26" is 78,
            // "996+484+242" is 1722, and "2x996" is 1992. The strings are the display labels. This
            // attribute is visible only for 802.11ax and be.
            repeatedAttributes.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Commit,
                10485786,
               new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANUser", index } },
               true,
               false,
                "RU Size",
                AttributeTag.OFDM_Advanced_RUSize.ToString(),
                UserModeFolder,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>
                {
                    StandardEnum.WLAN80211ax,
                    StandardEnum.WLAN80211be,
                }),
                new Dictionary<long, string>()
                {
                    {26L, "26"},
                    {52L, "52"},
                    {106L, "106"},
                    {242L, "242"},
                    {484L, "484"},
                    {996L, "996"},
                    {1992L, "2x996"},
                    {3984L, "4x996"},
                    {78L, "52+26"},
                    {132L, "106+26"},
                    {726L, "484+242"},
                    {1480L, "996+484"},
                    {1722L, "996+484+242"},
                    {2476L, "2x996+484"},
                    {2988L, "3x996"},
                    {3472L, "3x996+484"},
                },
                26L,
                true,
                false));
            // A single attribute serves as either RU offset or MRU index. It is range-checked from
            // 0 through 73 and is visible for 802.11ax and be only.
            repeatedAttributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Commit,
                10485787,
                new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANUser", index } },
                true,
                false,
                "RU Offset/MRU Index",
                AttributeTag.OFDM_Advanced_RUOffset.ToString(),
                UserModeFolder,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>
                {
                    StandardEnum.WLAN80211ax,
                    StandardEnum.WLAN80211be,
                }),
                0L,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(0L, 73L),
                true));
            // The list order is MCS index, RU size, then RU offset.
            return repeatedAttributes;

        }
    }
}
