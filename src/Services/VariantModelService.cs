/*
 * Creates, copies and resets variant models built from a calculation version. New variants get
 * negative ids from a static counter and header values from their source. Their item tree is built
 * by VariantItemModelService, and one item is set as the root. Resetting or deleting a sum
 * variant, and reporting a calculation status, push values to subjects that callers see through
 * the two exposed observables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Sap.Plc.Common.Resources;
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Transactional.Variants;
using Sap.Plc.Utilities.Extensions;

namespace Sap.Plc.DataModel.Services
{
    public class VariantModelService : ModelService
    {
        /// <summary>
        /// Static counter shared by every instance: the first created variant gets -2, the next -3.
        /// </summary>
        private static long uniqueId = -2;

        /// <summary>
        /// The subjects stay private, and subscribers reach them only through AsObservable, so they
        /// cannot push values themselves.
        /// </summary>
        private readonly Subject<int> calculationStatusSubject = new Subject<int>();
        private readonly Subject<long> resetSumVariantSubject = new Subject<long>();

        public VariantModelService(VariantItemModelService modelItemService)
        {
            VariantItemModelService = modelItemService;
        }

        public IObservable<int> CalculationStatusObservable => calculationStatusSubject.AsObservable();
        public IObservable<long> ResetSumVariantObservable => resetSumVariantSubject.AsObservable();

        public VariantItemModelService VariantItemModelService { get; }

        public T CreateVariant<T>(long id) where T : VariantModelBase
        {
            var result = VariantModelFactory.Create<T>(id);

            SetAllMetadata(result);

            return result;
        }

        public T CreateVariant<T>(CalculationVersionModel baseVersion) where T : VariantModelBase
        {
            baseVersion.ThrowIfNull();

            var variantModel = CreateVariantModel<T>();

            // The version overload of SetVariantHeaderValues does not touch IsChosen, so the
            // variant stays chosen.
            variantModel.IsChosen = true;

            SetVariantHeaderValues(variantModel, baseVersion);

            AddVariantItemModelsFromBaseVersion(variantModel, baseVersion);

            SetAllMetadata(variantModel);

            return variantModel;
        }

        public VariantModel CopyVariant(VariantModel variant, CalculationVersionModel baseVersion)
        {
            variant.ThrowIfNull();
            baseVersion.ThrowIfNull();

            var variantModel = CreateVariantModel<VariantModel>();

            variantModel.IsChosen = true;

            // The variant overload copies IsChosen from the source, so the true set just above is
            // replaced by the source's value.
            SetVariantHeaderValues(variantModel, variant);

            // Items come from the source variant, but the root is found by the base version's root
            // item id.
            CopyVariantItems(variantModel, variant, baseVersion);

            SetAllMetadata(variantModel);

            return variantModel;
        }

        /// <summary>
        /// Subject.OnNext runs the CalculationStatusObservable subscribers synchronously on the
        /// caller's thread.
        /// </summary>
        public void CalculationStatusChanged(int calculationStatus)
        {
            calculationStatusSubject.OnNext(calculationStatus);
        }

        private static void SetVariantHeaderValues(VariantModelBase target, VariantModelBase source)
        {
            target.MasterdataContainer = source.MasterdataContainer;
            target.IsChosen = source.IsChosen;
            target.Name = source.Name;
            target.Comment = source.Comment;
            target.ExchangeRateType = source.ExchangeRateType;
            target.ReportCurrency = source.ReportCurrency;
            target.SalesPrice = source.SalesPrice;
            target.SalesPriceCurrency = source.SalesPriceCurrency;
        }

        private static void SetVariantHeaderValues(VariantModelBase target, CalculationVersionModel source)
        {
            target.MasterdataContainer = source.MasterDataContainer;
            target.Name = source.Name;
            target.ExchangeRateType = source.ExchangeRateType;
            target.ReportCurrency = source.ReportCurrency;
            target.SalesPrice = source.SalesPrice;
            target.SalesPriceCurrency = source.SalesPriceCurrency;
        }

        private void CopyVariantItems(VariantModel target, VariantModel source, CalculationVersionModel calculationVersionModel)
        {
            var variantItemModels = VariantItemModelService.CreateAsCopyVariantItemModels(source.VariantItems.ToList());

            SetRootAndAddVariantItemsToVariant(target, variantItemModels, calculationVersionModel);
        }

        private void AddVariantItemModelsFromBaseVersion<T>(T variantModel, CalculationVersionModel calculationVersionModel)
            where T : VariantModelBase
        {
            // Every descendant of the root becomes a variant item, but the root itself is not in
            // allItems and gets its own item below.
            var allItems = calculationVersionModel.RootItem.ChildItems.Flatten(child => child.ChildItems);

            var variantItemModels = VariantItemModelService.CreateVariantItemModels(allItems, VariantItemState.Unknown, variantModel.VariantType);

            // Sum variants get a Sum root, all others a Default root, whatever
            // variantModel.VariantType says.
            var rootItemModel = VariantItemModelService.CreateVariantRootItem(
                calculationVersionModel.RootItem,
                VariantItemState.Unknown,
                variantModel is VariantSumModel ? VariantType.Sum : VariantType.Default);

            // The root joins the same list, so AddVariantItems receives it together with the other
            // items.
            variantItemModels.Add(rootItemModel);

            variantModel.RootItem = rootItemModel;

            variantModel.AddVariantItems(variantItemModels);
        }

        public void SetRootAndAddVariantItemsToVariant(VariantModelBase variantModel, IList<VariantItemModel> variantItemModels,
            CalculationVersionModel calculationVersionModel)
        {
            // The root is whichever copied item has the version root's Id. If none matches, the
            // variant gets neither a root nor any items.
            var newRootVariantItemModel = variantItemModels.FirstOrDefault(v => v.Id == calculationVersionModel.RootItem.Id);
            if (newRootVariantItemModel == null)
            {
                return;
            }

            newRootVariantItemModel.IsRoot = true;
            variantModel.RootItem = newRootVariantItemModel;
            variantModel.AddVariantItems(variantItemModels);
        }

        private static T CreateVariantModel<T>()
            where T : VariantModelBase
        {
            // Reads and then decrements the shared counter: with the counter at -2, the variant
            // gets -2 and the counter becomes -3.
            var result = VariantModelFactory.Create<T>(uniqueId);
            uniqueId--;

            return result;
        }

        public void ResetSumVariant(VariantSumModel variant, CalculationVersionModel baseVersion)
        {
            variant.ThrowIfNull();
            baseVersion.ThrowIfNull();

            variant.CalculatedAtLeastOnce = false;
            variant.Comment = null;
            // Only variants with a negative id, like those CreateVariantModel hands out, lose
            // their calculated, modified and removed-markings stamps.
            if (variant.Id < 0)
            {
                variant.LastCalculatedBy = null;
                variant.LastCalculatedOn = null;
                variant.LastModifiedBy = null;
                variant.LastModifiedOn = null;
                variant.LastRemovedMarkingsBy = null;
                variant.LastRemovedMarkingsOn = null;
            }

            variant.TotalCost = null;
            // Old items go first, so the variant ends up with only the tree rebuilt from the base
            // version.
            variant.RemoveVariantItems(variant.VariantItems);

            SetVariantHeaderValues(variant, baseVersion);

            AddVariantItemModelsFromBaseVersion(variant, baseVersion);

            // Set after the header copy, which would otherwise leave the base version's name.
            variant.Name = Resource.XFLD_VariantHeader_VariantSum;

            variant.ClearTrackedChanges(false);

            variant.IsChosen = true;

            // ResetSumVariantObservable subscribers receive the variant id for both reset and
            // delete.
            resetSumVariantSubject.OnNext(variant.Id);
        }

        public void DeleteSumVariant(VariantSumModel variant)
        {
            variant.ThrowIfNull();

            // Deleting only unchooses the variant and notifies subscribers, leaving its items and
            // header as they are.
            variant.IsChosen = false;

            resetSumVariantSubject.OnNext(variant.Id);
        }
    }
}
