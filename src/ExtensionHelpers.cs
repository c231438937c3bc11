/*
 * Extension methods that serialize a DataTable, a DataSet or any object to a JSON string with
 * JavaScriptSerializer. Table rows become an array of objects keyed by column name.
 */
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Script.Serialization;
public static class ExtensionHelpers
{
    public static string ToJson(this DataTable dt)
    {
        var ser = new JavaScriptSerializer();
        var rows = new List<Dictionary<string, object>>();
        Dictionary<string, object> row = null;
        foreach (DataRow dr in dt.Rows)
        {
            row = new Dictionary<string, object>();
            foreach (DataColumn col in dt.Columns)
            {
                row.Add(col.ColumnName, dr[col]);
            }
            rows.Add(row);
        }
        return ser.Serialize(rows);
    }
    public static string ToJson(this DataSet ds)
    {
        var ser = new JavaScriptSerializer();
        List<Dictionary<string, object>> parentRow = new List<Dictionary<string, object>>();
        // Rows of every table are appended to one flat array, so the table a row came from is
        // lost.
        foreach (DataTable dt in ds.Tables)
        {
            Dictionary<string, object> childRow = null;
            foreach (DataRow dr in dt.Rows)
            {
                childRow = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    childRow.Add(col.ColumnName, dr[col]);
                }
                parentRow.Add(childRow);
            }
        }
        return ser.Serialize(parentRow);
    }
    /// <summary>
    /// The DataTable and DataSet overloads win when the static type is one of those; any other
    /// value is serialized as it is here.
    /// </summary>
    public static string ToJson(this object jsonObject)
    {
        var ser = new JavaScriptSerializer();
        return ser.Serialize(jsonObject);
    }
}
