/*
 * Checks that a layout column ignores a negative width and that its clone stands apart from the
 * layout. Also checks the two-section text that a data-protection retention record writes.
 */
using System;
using Sap.Plc.DataModel.DataProtection;
using Sap.Plc.DataModel.Layout;
using Sap.Plc.DataModel.Metadata;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J38: layout, search and data-protection models.
    /// </summary>
    public class LayoutSearchDataProtectionTests
    {
        [Fact]
        public void NegativeColumnWidthIsIgnoredAndCloneKeepsItsOwnWidth()
        {
            var layout = new PersonalLayoutModel { Id = LayoutModel.UndefinedId, IsCurrent = true };
            var metadata = new PlcPropertyMetadata { BindingPath = "TotalCost" };
            var column = new LayoutColumnModel { MetaData = metadata, Width = 120 };
            layout.Columns.Add(column);

            // A width of -5 is ignored, so the column keeps 120.
            column.Width = -5;
            // The clone shares the metadata instance but gets its own width, and it is not added
            // to the layout's column list.
            var clone = (LayoutColumnModel)column.Clone();
            clone.Width = 80;

            Assert.Equal(120, column.Width);
            Assert.Equal(80, clone.Width);
            Assert.Same(metadata, clone.MetaData);
            Assert.DoesNotContain(clone, layout.Columns);
        }

        [Fact]
        public void RetentionInfoWritesCurrentAndHistorySectionsUnderTheMetadata()
        {
            var info = new DataProtectionRetentionInfoModel { RawMetadata = "H" };
            info.RawData.AddRange(new[] { "a", "b", "c" });
            var model = new DataProtectionModel { RetentionInfo = info };

            // The output has a "010" header, the metadata, then the first data line as current
            // data. It then has a "020" header, the metadata again, and the remaining lines as
            // history, each section ending in a newline. Here "a" is current and "b" and "c" are
            // history.
            var expected = string.Join(Environment.NewLine, "010:Current personal data", "H", "a", "020:History of personal data", "H", "b", "c", string.Empty);
            Assert.Equal(expected, model.RetentionInfo.ToRawString());

            info.RawData.Clear();
            // With no data lines, each section is just its header, the metadata and an empty line.
            var emptyData = string.Join(Environment.NewLine, "010:Current personal data", "H", string.Empty, "020:History of personal data", "H", string.Empty);
            Assert.Equal(emptyData, info.ToRawString());

            info.RawMetadata = " ";
            info.RawData.Add("a");
            // Metadata of only whitespace makes the whole output empty, even when data lines
            // exist.
            Assert.Equal(string.Empty, info.ToRawString());
        }
    }
}
