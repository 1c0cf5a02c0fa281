using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Infragistics.Win.UltraWinTabControl;

namespace AOQBSmartMatch2013
{
	internal class clsProcs
	{
		public static string funGetRegValue(string strApp, string strSection, string strKey, string strDefault)
		{
			return Interaction.GetSetting(strApp, strSection, strKey, strDefault);
		}

		/// <summary>Stores the value as its own text, so an enum is stored by name.</summary>
		public static void subSetRegValue(ref string strApp, ref string strSection, ref string strKey, ref object objValue)
		{
			Interaction.SaveSetting(strApp, strSection, strKey, objValue.ToString());
		}

		/// <summary>A value of the AO database's settings table, or the default when none is stored.</summary>
		public static string funGetDbValue(string strSection, string strKey, string strUser, string strDefault)
		{
			object objValue = clsLink.funCommand("SELECT SettingValue FROM QBSettings WHERE Section = @p0 AND SettingKey = @p1 AND UserName = @p2", strSection, strKey, strUser).ExecuteScalar();
			return objValue == null ? strDefault : Conversions.ToString(objValue);
		}

		public static void subSetDbValue(string strSection, string strKey, string strUser, string strValue)
		{
			clsLink.funCommand("INSERT OR REPLACE INTO QBSettings (Section, SettingKey, UserName, SettingValue) VALUES (@p0, @p1, @p2, @p3)", strSection, strKey, strUser, strValue).ExecuteNonQuery();
		}

		public static void subSetTabs(UltraTabControl tcTabs)
		{
			tcTabs.SelectedIndex = 0;
		}
	}
}
