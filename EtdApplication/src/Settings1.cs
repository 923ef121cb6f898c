/*
 * Holds per-user persisted settings through ApplicationSettingsBase. Each property reads and
 * writes the base indexer under its own name. When no saved value exists, the DefaultSettingValue
 * string is converted to the property's type. Changes reach the user's configuration when Save is
 * called on the instance.
 */
using System.Configuration;

namespace EtdApplication
{
	//==========================================================
	// Parametres de l'application, portee utilisateur
	//----------------------------------------------------------
	public sealed class Settings1 : ApplicationSettingsBase
	{
		/// <summary>
		/// UserScopedSetting lets each user change the value at run time, whereas
		/// application-scoped settings are read-only.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("127.0.0.1")]
		public string AdresseIp
		{
			// The indexer key must match the property name exactly, or the lookup throws
			// SettingsPropertyNotFoundException.
			get { return (string)this["AdresseIp"]; }
			set { this["AdresseIp"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("2000")]
		public uint Port
		{
			// The cast unboxes, so the stored value must be exactly a uint; the default string
			// "2000" is converted to uint when read.
			get { return (uint)this["Port"]; }
			set { this["Port"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("")]
		public string Port_serie
		{
			get { return (string)this["Port_serie"]; }
			set { this["Port_serie"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint type_con
		{
			get { return (uint)this["type_con"]; }
			set { this["type_con"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint Echelle_FFT
		{
			get { return (uint)this["Echelle_FFT"]; }
			set { this["Echelle_FFT"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint Window_FFT
		{
			get { return (uint)this["Window_FFT"]; }
			set { this["Window_FFT"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint Gbf_Forme
		{
			get { return (uint)this["Gbf_Forme"]; }
			set { this["Gbf_Forme"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1000")]
		public float Gbf_Freq
		{
			get { return (float)this["Gbf_Freq"]; }
			set { this["Gbf_Freq"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1")]
		public float Gbf_Ampl
		{
			get { return (float)this["Gbf_Ampl"]; }
			set { this["Gbf_Ampl"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint BB_Code
		{
			get { return (uint)this["BB_Code"]; }
			set { this["BB_Code"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("1000")]
		public uint BB_Debit
		{
			get { return (uint)this["BB_Debit"]; }
			set { this["BB_Debit"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint LB_Mod
		{
			get { return (uint)this["LB_Mod"]; }
			set { this["LB_Mod"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("10000")]
		public float LB_Port
		{
			get { return (float)this["LB_Port"]; }
			set { this["LB_Port"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0")]
		public uint Cab_Def
		{
			get { return (uint)this["Cab_Def"]; }
			set { this["Cab_Def"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0.0001")]
		public float Te
		{
			get { return (float)this["Te"]; }
			set { this["Te"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("10")]
		public float FMin
		{
			get { return (float)this["FMin"]; }
			set { this["FMin"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("100000")]
		public float FMax
		{
			get { return (float)this["FMax"]; }
			set { this["FMax"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("50")]
		public int NB_POINT
		{
			get { return (int)this["NB_POINT"]; }
			set { this["NB_POINT"] = value; }
		}
	}
}
