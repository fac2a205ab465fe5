using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
            var dto = new ItemImportDto { MaterialId = " mat1 ", QuantityUoMId = "pc ", PlantId = null, Comment = " as is " };
            var values = new Dictionary<string, object> { ["CF_UNIT"] = " kg", ["CF_AMOUNT"] = " x ", ["CF2_UNIT"] = null };

            dto.DynamicPropertiesCopyAndSet(values);
            values["CF_AMOUNT"] = "changed";

            Assert.Equal("MAT1", dto.MaterialId);
            Assert.Equal("PC", dto.QuantityUoMId);
            Assert.Null(dto.PlantId);
            Assert.Equal(" as is ", dto.Comment);
            Assert.Equal("KG", dto.DynamicProperties["CF_UNIT"]);
            Assert.Equal(" x ", dto.DynamicProperties["CF_AMOUNT"]);
            Assert.Null(dto.DynamicProperties["CF2_UNIT"]);
        }

        [Fact]
        public void RequiredImportFieldsAreMarkedByTechnicalName()
        {
            var required = typeof(ItemImportDto).GetProperties()
                .Select(property => property.GetCustomAttribute<ImportFieldAttribute>())
                .Where(field => field != null && field.Required)
                .Select(field => field.TechnicalName)
                .OrderBy(name => name);

            Assert.Equal(new[] { "ITEM_CATEGORY", "LEVEL", "QUANTITY", "QUANTITY_UOM_ID" }, required);
        }

        [Fact]
        public void ImportResultSucceedsOnlyWithoutErrors()
        {
            var failed = new ImportResult<ItemImportDto>(new ImportError("bad row"));
            var succeeded = new ImportResult<ItemImportDto>(new ItemImportDto());
            var noErrors = new ImportResult<ItemImportDto>((IEnumerable<ImportError>)null);

            Assert.False(failed.Success);
            Assert.True(failed.HasErrors);
            Assert.Null(failed.Result);
            Assert.True(succeeded.Success);
            Assert.False(succeeded.HasErrors);
            Assert.True(noErrors.Success);
            Assert.Empty(noErrors.Errors);
        }

        [Fact]
        public void ImportExceptionCarriesAnErrorThatFailsTheResult()
        {
            var exception = new ImportException("too many items", 42);
            var byItem = new ImportError(7L, "item error");

            var result = new ImportResult<ItemImportDto>(new[] { exception.ImportError, byItem });

            Assert.False(result.Success);
            Assert.Equal("too many items", result.Errors[0].Text);
            Assert.Equal(42, result.Errors[0].ErrorCode);
            Assert.Equal(7L, result.Errors[1].ItemId);
            Assert.Equal(0, result.Errors[1].ErrorCode);
        }
    }
}
