/*
 * Checks two parts of item import. First, an import record trims and upper-cases its identifiers
 * but leaves free text as given, and it keeps its own copy of the dynamic properties. Second, an
 * import result counts as successful only when its error list is empty.
 */
using System.Collections.Generic;
using Sap.Plc.DataModel.Import;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J36: item import records and results.
    /// </summary>
    public class ImportTests
    {
        [Fact]
        public void ImportedIdsAreTrimmedAndUpperCasedAndUnitValuesNormalised()
        {
            // PlantId is null to show that a null identifier stays null rather than becoming
            // empty. Comment is padded to show that text fields keep their spaces.
            var dto = new ItemImportDto { MaterialId = " mat1 ", QuantityUoMId = "pc ", PlantId = null, Comment = " as is " };
            var values = new Dictionary<string, object> { ["CF_UNIT"] = " kg", ["CF_AMOUNT"] = " x ", ["CF2_UNIT"] = null };

            dto.DynamicPropertiesCopyAndSet(values);
            // Changing the source dictionary after the call shows that the record holds its own
            // copy: CF_AMOUNT still reads " x ".
            values["CF_AMOUNT"] = "changed";

            Assert.Equal("MAT1", dto.MaterialId);
            Assert.Equal("PC", dto.QuantityUoMId);
            Assert.Null(dto.PlantId);
            Assert.Equal(" as is ", dto.Comment);
            // The _UNIT entry " kg" is trimmed and upper-cased to "KG", while CF_AMOUNT keeps its
            // spaces and case, and the null CF2_UNIT stays null.
            Assert.Equal("KG", dto.DynamicProperties["CF_UNIT"]);
            Assert.Equal(" x ", dto.DynamicProperties["CF_AMOUNT"]);
            Assert.Null(dto.DynamicProperties["CF2_UNIT"]);
        }

        [Fact]
        public void ImportResultSucceedsOnlyWithoutErrors()
        {
            var failed = new ImportResult<ItemImportDto>(new ImportError("bad row"));
            var succeeded = new ImportResult<ItemImportDto>(new ItemImportDto());
            // A null error list counts as no errors and is exposed as an empty list, so the result
            // still succeeds.
            var noErrors = new ImportResult<ItemImportDto>((IEnumerable<ImportError>)null);

            Assert.False(failed.Success);
            Assert.True(failed.HasErrors);
            Assert.Null(failed.Result);
            Assert.True(succeeded.Success);
            Assert.False(succeeded.HasErrors);
            Assert.True(noErrors.Success);
            Assert.Empty(noErrors.Errors);
        }
    }
}
