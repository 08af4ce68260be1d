/*
 * Holds one set of device property values as plain, independent slots, where each public property
 * reads and writes only its own private backing field. Numeric values are nullable uint, text
 * values are string and multi-entry values are string arrays, so every slot starts as null until
 * something assigns it, and null stays distinct from zero or an empty string. No member validates,
 * converts or cross-checks values, and assignments can happen in any order. Whatever a caller sets
 * is returned unchanged by the matching getter.
 */
using System.Windows.Forms;
using static SyleNo.DsSetupApi;

namespace SyleNo.Spdrp
{
    public class SPDRP_Properties
    {
        /// <summary>
        /// Nullable uint fields default to null, so a reader can tell a value that was never set
        /// from a real 0. For example, Address stays null until assigned, and assigning 0 makes
        /// HasValue true.
        /// </summary>
        private uint? _Address;
        private uint? _BusNumber;
        private uint? _Capabilities;
        private uint? _Characteristics;
        private string _Class;
        private string _ClassGuid;
        /// <summary>
        /// Array fields keep whatever reference is assigned, including null or an empty array. The
        /// setter stores the reference without copying it, so later edits the caller makes to that
        /// same array show through CompatibleIds.
        /// </summary>
        private string[] _CompatibleIds;
        private uint? _ConfigFlags;
        private string _DeviceDesc;
        private uint? _DevType;
        private string _Driver;
        private string _EnumeratorName;
        private uint? _Exclusive;
        private string _FriendlyName;
        private string[] _HardwareId;
        private uint? _InstallState;
        /// <summary>
        /// INTERFACE_TYPE is a value type, since it takes the ? suffix here. Making it nullable
        /// gives the same unset-versus-set distinction as the uint fields.
        /// </summary>
        private INTERFACE_TYPE? _LegacyBusType;
        private string _LocationInformation;
        private string[] _LocationPaths;
        private string[] _LowerFilters;
        private string _Mfg;
        private string _PhysicalDeviceObjectName;
        private uint? _RemovalPolicy;
        private uint? _RemovalPolicyHwDefault;
        private uint? _RemovalPolicyOverride;
        private string _SecuritySds;
        private string _Service;
        private uint? _UiNumber;
        private string _UiNumberDescFormat;
        private string[] _UpperFilters;

        /// <summary>
        /// Every property follows this pattern: the getter returns the field and the setter stores
        /// the value as given, with no checks, events or side effects. Changing a property's type
        /// therefore means changing its field's type as well.
        /// </summary>
        public uint? Address
        {
            get => _Address;
            set => _Address = value;
        }

        public uint? BusNumber
        {
            get => _BusNumber;
            set => _BusNumber = value;
        }

        public uint? Capabilities
        {
            get => _Capabilities;
            set => _Capabilities = value;
        }

        public uint? Characteristics
        {
            get => _Characteristics;
            set => _Characteristics = value;
        }

        public string Class
        {
            get => _Class;
            set => _Class = value;
        }

        public string ClassGuid
        {
            get => _ClassGuid;
            set => _ClassGuid = value;
        }

        public string[] CompatibleIds
        {
            get => _CompatibleIds;
            set => _CompatibleIds = value;
        }

        public uint? ConfigFlags
        {
            get => _ConfigFlags;
            set => _ConfigFlags = value;
        }

        public string DeviceDesc
        {
            get => _DeviceDesc;
            set => _DeviceDesc = value;
        }

        public uint? DevType
        {
            get => _DevType;
            set => _DevType = value;
        }

        public string Driver
        {
            get => _Driver;
            set => _Driver = value;
        }

        public string EnumeratorName
        {
            get => _EnumeratorName;
            set => _EnumeratorName = value;
        }

        public uint? Exclusive
        {
            get => _Exclusive;
            set => _Exclusive = value;
        }

        public string FriendlyName
        {
            get => _FriendlyName;
            set => _FriendlyName = value;
        }

        /// <summary>
        /// The getter hands out the stored array itself rather than a copy, so a caller that
        /// changes elements of HardwareId changes what this object holds.
        /// </summary>
        public string[] HardwareId
        {
            get => _HardwareId;
            set => _HardwareId = value;
        }

        public uint? InstallState
        {
            get => _InstallState;
            set => _InstallState = value;
        }

        public INTERFACE_TYPE? LegacyBusType
        {
            get => _LegacyBusType;
            set => _LegacyBusType = value;
        }

        public string LocationInformation
        {
            get => _LocationInformation;
            set => _LocationInformation = value;
        }

        public string[] LocationPaths
        {
            get => _LocationPaths;
            set => _LocationPaths = value;
        }

        public string[] LowerFilters
        {
            get => _LowerFilters;
            set => _LowerFilters = value;
        }

        public string Mfg
        {
            get => _Mfg;
            set => _Mfg = value;
        }

        public string PhysicalDeviceObjectName
        {
            get => _PhysicalDeviceObjectName;
            set => _PhysicalDeviceObjectName = value;
        }

        /// <summary>
        /// RemovalPolicy, RemovalPolicyHwDefault and RemovalPolicyOverride are stored separately.
        /// Nothing here derives one from the others or decides which one applies.
        /// </summary>
        public uint? RemovalPolicy
        {
            get => _RemovalPolicy;
            set => _RemovalPolicy = value;
        }

        public uint? RemovalPolicyHwDefault
        {
            get => _RemovalPolicyHwDefault;
            set => _RemovalPolicyHwDefault = value;
        }

        public uint? RemovalPolicyOverride
        {
            get => _RemovalPolicyOverride;
            set => _RemovalPolicyOverride = value;
        }

        public string SecuritySds
        {
            get => _SecuritySds;
            set => _SecuritySds = value;
        }

        public string Service
        {
            get => _Service;
            set => _Service = value;
        }

        public uint? UiNumber
        {
            get => _UiNumber;
            set => _UiNumber = value;
        }

        public string UiNumberDescFormat
        {
            get => _UiNumberDescFormat;
            set => _UiNumberDescFormat = value;
        }

        /// <summary>
        /// UpperFilters and LowerFilters are unrelated slots, so setting one never changes the
        /// other, and either may be null while the other holds entries.
        /// </summary>
        public string[] UpperFilters
        {
            get => _UpperFilters;
            set => _UpperFilters = value;
        }
    }
}
