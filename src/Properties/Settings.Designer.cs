namespace BrateRix.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DestIP
        {
            get { return ((string)(this["DestIP"])); }
            set { this["DestIP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10800")]
        public int DestPort
        {
            get { return ((int)(this["DestPort"])); }
            set { this["DestPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string Sender
        {
            get { return ((string)(this["Sender"])); }
            set { this["Sender"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseSystemTime
        {
            get { return ((bool)(this["UseSystemTime"])); }
            set { this["UseSystemTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2026-01-01 00:00:00")]
        public global::System.DateTime Timestamp
        {
            get { return ((global::System.DateTime)(this["Timestamp"])); }
            set { this["Timestamp"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("34 02.80 S")]
        public string Latitude
        {
            get { return ((string)(this["Latitude"])); }
            set { this["Latitude"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("57 31.92 W")]
        public string Longitude
        {
            get { return ((string)(this["Longitude"])); }
            set { this["Longitude"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal Speed
        {
            get { return ((decimal)(this["Speed"])); }
            set { this["Speed"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Course
        {
            get { return ((int)(this["Course"])); }
            set { this["Course"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Interval
        {
            get { return ((int)(this["Interval"])); }
            set { this["Interval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000059894149990")]
        public string Imei
        {
            get { return ((string)(this["Imei"])); }
            set { this["Imei"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ClientId
        {
            get { return ((string)(this["ClientId"])); }
            set { this["ClientId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int AckTimeout
        {
            get { return ((int)(this["AckTimeout"])); }
            set { this["AckTimeout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Connections
        {
            get { return ((int)(this["Connections"])); }
            set { this["Connections"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SessionStatus
        {
            get { return ((int)(this["SessionStatus"])); }
            set { this["SessionStatus"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MOMSN
        {
            get { return ((int)(this["MOMSN"])); }
            set { this["MOMSN"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MTMSN
        {
            get { return ((int)(this["MTMSN"])); }
            set { this["MTMSN"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TOSUseSystemTime
        {
            get { return ((bool)(this["TOSUseSystemTime"])); }
            set { this["TOSUseSystemTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2026-01-01 00:00:00")]
        public global::System.DateTime SessionTimestamp
        {
            get { return ((global::System.DateTime)(this["SessionTimestamp"])); }
            set { this["SessionTimestamp"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeIE02
        {
            get { return ((bool)(this["IncludeIE02"])); }
            set { this["IncludeIE02"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeIE03
        {
            get { return ((bool)(this["IncludeIE03"])); }
            set { this["IncludeIE03"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IE03UseSameAsPayload
        {
            get { return ((bool)(this["IE03UseSameAsPayload"])); }
            set { this["IE03UseSameAsPayload"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("34 02.80 S")]
        public string IE03Latitude
        {
            get { return ((string)(this["IE03Latitude"])); }
            set { this["IE03Latitude"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("57 31.92 W")]
        public string IE03Longitude
        {
            get { return ((string)(this["IE03Longitude"])); }
            set { this["IE03Longitude"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int IE03CepRadius
        {
            get { return ((int)(this["IE03CepRadius"])); }
            set { this["IE03CepRadius"] = value; }
        }
    }
}
