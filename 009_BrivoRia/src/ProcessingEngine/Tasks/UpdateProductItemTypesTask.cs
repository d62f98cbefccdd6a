/*
 * Saves the item types of a list of master-data products through the data source service. The
 * products are sent in portions of up to 1000 per call, and progress advances once per portion.
 */
using BrivoRia.BusinessLayer.Entities;

using BrivoRia.BusinessLayer.Services;

using BrivoRia.Engine;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData(TaskNames.UpdateProductItemTypesTask)]
    public class UpdateProductItemTypesTaskData
    {
        public System.Collections.Generic.List<MasterDataItem> ProductsToUpdate
        {
            get;
            private set;
        }

        public UpdateProductItemTypesTaskData(System.Collections.Generic.List<MasterDataItem> productsToUpdate)
        {
            ProductsToUpdate = productsToUpdate;
        }
    }

    [EngineTask(TaskNames.UpdateProductItemTypesTask)]
    public class UpdateProductItemTypesTask : Engine.Tasks.BaseTask<UpdateProductItemTypesTaskData>
    {
        private const int ProductsPortionForUpdate = 1000;

        protected override Engine.Tasks.TaskWorkResult Execute(UpdateProductItemTypesTaskData data)
        {
            Data.Stage = "Updating statuses of modified products...";

            var allProducts = data.ProductsToUpdate.Count;
            // Portion count = count / 1000 + 1. For example, 2500 products give 3 calls of 1000,
            // 1000 and 500; 2000 give 3 calls, the last with an empty range; an empty list gives
            // one empty call.
            int itemsCount = allProducts / ProductsPortionForUpdate + 1;

            int fromIndex = 0;
            int portionCount = ProductsPortionForUpdate;

            InitProgress(itemsCount);

            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                for (int i = 0; i < itemsCount; i++)
                {
                    // Once less than a full portion remains, the range shrinks to the remainder;
                    // inside the loop allProducts can reach 0 but is never negative, so GetRange
                    // stays in bounds.
                    if (allProducts < ProductsPortionForUpdate)
                    {
                        portionCount = allProducts;
                    }

                    var items = data.ProductsToUpdate.GetRange(fromIndex, portionCount);
                    service.UpdateProductItemTypes(items);

                    fromIndex += ProductsPortionForUpdate;
                    allProducts -= ProductsPortionForUpdate;

                    DoProgressStep();
                }
            }

            Data.Stage = "Successfully finished!";

            return Engine.Tasks.TaskWorkResult.Empty;
        }
    }
}
