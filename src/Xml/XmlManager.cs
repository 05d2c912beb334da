/*
 * Writes one object of a caller-given type to an XML file with XmlSerializer, and reads it back
 * with the same type. Save creates or overwrites the file. Load opens an existing file and
 * deserializes it through an XmlReader that ignores DTDs and resolves no external resources. Load
 * must get the same Type that Save used, and the caller casts the result. Both methods close their
 * streams in finally blocks, so exceptions reach the caller after cleanup.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace GALROTIA.Commons.Xml
{
    /// <summary>
    /// XMLファイルの読み書きを行います。
    /// </summary>
    public class XmlManager
    {
        /// <summary>
        /// XMLファイルで保存します。
        /// 設定データを入れるクラスは'System.Xml.Serialization.XmlSerializer'属性を付けてシリアライズ可能にします。
        /// </summary>
        /// <param name="objSettingData">設定データ</param>
        /// <param name="objtype">設定データの型</param>
        /// <param name="strFileFullPath">設定ファイルパス</param>
        /// <returns></returns>
        public bool Save(object objSettingData, Type objtype, string strFileFullPath)
        {
            //XmlSerializer オブジェクトを作成
            //オブジェクトの型を指定する
            XmlSerializer serializer = new XmlSerializer(objtype);
            //書き込むファイルを開く
            System.IO.FileStream fs = new System.IO.FileStream(strFileFullPath, System.IO.FileMode.Create);
            // FileMode.Create has already truncated any existing file, so if Serialize throws, the
            // exception propagates after the close and the old contents are gone.
            try
            {
                //シリアル化し、ファイルに書き込む
                serializer.Serialize(fs, objSettingData);
            }
            finally
            {
                //ファイルを閉じる
                fs.Close();
            }
            // Only reached without an exception, so failure shows up as a thrown exception, never
            // as false.
            return true;
        }


        /// <summary>
        /// 設定ファイル(Xml)から設定を取得します。
        /// 設定データを入れるクラスは'System.Xml.Serialization.XmlSerializer'属性を付けてシリアライズ可能にします。
        /// </summary>
        /// <param name="objtype">設定データの型</param>
        /// <param name="strFileFullPath">設定ファイルのフルパス</param>
        /// <returns></returns>
        public object Load(Type objtype, string strFileFullPath)
        {
            object objSettingData = new object();

            //XmlSerializerオブジェクトを作成
            XmlSerializer serializer = new XmlSerializer(objtype);
            //読み込むファイルを開く
            FileStream fs = new FileStream(strFileFullPath, FileMode.Open);

            //外部エンティティを解決しない設定で読み込む
            XmlReaderSettings settings = new XmlReaderSettings();
            // Ignore skips a DOCTYPE declaration instead of throwing on it.
            settings.DtdProcessing = DtdProcessing.Ignore;
            // With no resolver, the reader fetches no external entities or DTDs.
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(fs, settings);

            try
            {
                //XMLファイルから読み込み、逆シリアル化する
                objSettingData = serializer.Deserialize(reader);
            }
            finally
            {
                //ファイルを閉じる
                reader.Close();
                fs.Close();
            }

            // Returned typed as object; the caller casts it to objtype.
            return objSettingData;
        }
    }
}
