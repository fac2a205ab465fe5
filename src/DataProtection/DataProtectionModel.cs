/*
 * Models data-protection results: a list of occurrences and optional retention info. Each
 * occurrence gives a table, a column, a row count and an entity type. The retention info turns its
 * metadata and rows into one text block.
 */
using Sap.Plc.DataModel.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Sap.Plc.DataModel.DataProtection
{

    public class DataProtectionModel
    {
        public DataProtectionModel()
        {
            Occurrances = new List<DataProtectionOccurranceModel>();
        }

        public List<DataProtectionOccurranceModel> Occurrances { get; set; }

        public DataProtectionRetentionInfoModel RetentionInfo { get; set; }
    }

    public class DataProtectionOccurranceModel
    {
        public string Id { get; set; }

        public string TableName { get; set; }

        public string ColumnName { get; set; }

        public int NumberOfRows { get; set; }

        public DataProtectionType EntityType { get; set; }
    }

    public class DataProtectionRetentionInfoModel
    {
        public DataProtectionRetentionInfoModel()
        {
            RawData = new List<string>();
        }

        public string RawMetadata { get; set; }
        public List<string> RawData { get; set; }

        public bool HasData
        {
            get { return !string.IsNullOrWhiteSpace(RawMetadata); }
        }

        /// <summary>
        /// Returns an empty string unless RawMetadata has non-whitespace text; rows in RawData
        /// alone do not count. Each section repeats RawMetadata. Example: rows [a, b, c] give the
        /// 010 header, metadata, a, then the 020 header, metadata, b, c. With no rows, the current
        /// section gets an empty line and the history section holds only the metadata.
        /// </summary>
        public string ToRawString()
        {
            if (HasData)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("010:Current personal data");
                sb.AppendLine(RawMetadata);
                sb.AppendLine(RawData.FirstOrDefault() ?? string.Empty);
                sb.AppendLine("020:History of personal data");
                sb.AppendLine(RawMetadata);
                var historyData = RawData.Skip(1).ToList();
                if (historyData.Any())
                {
                    historyData.Aggregate(sb, (s, d) => s.AppendLine(d));
                }
                return sb.ToString();
            }
            return string.Empty;
        }
    }
}
