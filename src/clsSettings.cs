/*
 * Keeps name/value settings in a DataSet read from an XSD schema and an XML data file under XML
 * folders next to the executing assembly's module, so both files must exist when it is
 * constructed. GetItem returns the Data of the first row whose Item matches, or the given default.
 * SetItem updates or adds that row and immediately writes the whole DataSet back through UpdateMe.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection; 

namespace EvleTro
{
  public class clsSettings
  {
    public DataSet DTSettings;

    private string sPath;
    private string sSettingsXSD;
    private string sSettingsXML;

    public clsSettings()
    {
      sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
      sSettingsXSD = sPath + @"\XML\Schema\Settings.xsd";
      sSettingsXML = sPath + @"\XML\Data\Settings.xml";

      DTSettings = new DataSet();
      
      //Load the Templates XML
      DTSettings.ReadXmlSchema(sSettingsXSD);
      DTSettings.ReadXml(sSettingsXML);
    }

    public void SetItem(string sItem, string sData)
    {
      // Single quotes are doubled so an item name containing an apostrophe stays inside the filter
      // literal; a null name searches for an empty Item.
      string sWhere = "Item='" + (sItem == null ? "" : sItem.Replace("'", "''")) + "'";
      DataRow[] DRSelectResults = DTSettings.Tables[0].Select(sWhere);

      //Make sure that the record doesn't already exist
      if (DRSelectResults.Length>0)
      {
        // Only the first matching row is changed if several share the same Item.
        DRSelectResults[0]["Item"]=sItem;
        DRSelectResults[0]["Data"]=sData;
      }
      else
      {
        DataRow DRNewRow = DTSettings.Tables[0].NewRow();

        DRNewRow["Item"]=sItem;
        DRNewRow["Data"]=sData;

        DTSettings.Tables[0].Rows.Add(DRNewRow);
      }

      //Save any changes to the file system
      UpdateMe();
    }

    public string GetItem(string sItem, string sDefault)
    {
      string sWhere = "Item='" + (sItem == null ? "" : sItem.Replace("'", "''")) + "'";
      DataRow[] DRSelectResults = DTSettings.Tables[0].Select(sWhere);

      if (DRSelectResults.Length>0)
      {
        return DRSelectResults[0]["Data"].ToString();
      }
      else
      {
        return sDefault;
      }
    }

    public void UpdateMe()
    { //Any changes need to be saved to the appropriate XML file
      DTSettings.AcceptChanges();
      // WriteXml overwrites the data file on every call, so each SetItem rewrites all settings.
      DTSettings.WriteXml(sSettingsXML);
    }
  }
}
