using Microsoft.Win32;

namespace GALROTIA.Commons.Registrys
{
    /// <summary>
    /// レジストリ読み書きクラス
    /// </summary>
    public class RegistryManager
    {
        /// <summary>
        /// カレントユーザ以下にあるレジストリ値を取得
        /// </summary>
        /// <param name="strKey">値を取得するためのレジストリ一覧</param>
        /// <param name="strName">値の名称</param>
        /// <returns></returns>
        public object GetCURegistryKeyValue(string strKey, string strName)
        {
            // The path is relative to HKEY_CURRENT_USER, and the key is opened read-only.
            RegistryKey objKey = Registry.CurrentUser.OpenSubKey(strKey);
            // OpenSubKey returns null when the key does not exist yet, e.g. on first run.
            if (objKey == null) return null;
            // GetValue returns null when no value named strName exists.
            object objRet = objKey.GetValue(strName);
            objKey.Close();
            return objRet;
        }

        /// <summary>
        /// カレントユーザ以下の文字列レジストリを設定
        /// </summary>
        /// <param name="strKey">値を取得するためのレジストリ一覧</param>
        /// <param name="strName">値の名称</param>
        /// <param name="strValue">値</param>
        public void SetCURegistryKeyStringValue(string strKey, string strName, string strValue)
        {
            // CreateSubKey opens an existing key or creates the whole path, and the key is always
            // writable.
            RegistryKey objKey = Registry.CurrentUser.CreateSubKey(strKey);
            // A string argument is stored as REG_SZ.
            objKey.SetValue(strName, strValue);
            objKey.Close();
        }

        /// <summary>
        /// カレントユーザ以下の文字列レジストリ削除
        /// </summary>
        /// <param name="strKey">値を取得するためのレジストリ一覧</param>
        /// <param name="strName">値の名称</param>
        public void DeleteCURegistryKeyStringValue(string strKey, string strName)
        {
            // CreateSubKey is used because it returns a writable key, which DeleteValue requires.
            RegistryKey objKey = Registry.CurrentUser.CreateSubKey(strKey);
            objKey.DeleteValue(strName);
            objKey.Close();
        }
    }
}
