/*
 * Disapproves a list of product ids in fixed-size batches through one data source service, and
 * advances the engine's progress once per batch. The batch count is worked out up front. The loop
 * then walks the id list by offset and shrinks the last batch to whatever ids remain.
 */
using System;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Disapprove a list of selected products")]
    public class DisapproveItemsTask : BaseTask<DisapproveItemsTaskData>
    {
        /// <summary>
        /// Amount of products that will be disapproved in one operation
        /// </summary>
        private const int ProductsPortionForDisapproval = 1000;

        #region BaseTask

        /// <summary>
        /// Método principal a ejecutar por el Engine.
        /// </summary>
        /// <param name="data">Data que utilizará la tarea</param>
        /// <returns>Resultado de la ejecución de la tarea</returns>
        protected override TaskWorkResult Execute(DisapproveItemsTaskData data)
        {
            DateTime tStart = DateTime.Now;

            Data.Stage = "Disapproving selected products...";

            int productsToDisapproveAmount = data.ProductsToDisapproveIds.Count;
            // Integer division plus one batch for the remainder, so 2500 ids give 2 + 1 = 3
            // batches.
            int portionsAmount = productsToDisapproveAmount/ProductsPortionForDisapproval + 1;
                // +1 - for the last portion that is less than ProductsPortionForDisapproval
            int index = 0, portionIndex = ProductsPortionForDisapproval;

            InitProgress(portionsAmount);

            // One service instance is shared by all batches and disposed after the loop.
            using (var disapproveItemsService = ServiceFactory.CreateDataSourceService(true))
            {
                for (int i = 0; i < portionsAmount; ++i)
                {
                    // Once fewer ids remain than a full batch, the range length is cut to the
                    // remaining count. For 2500 ids the third pass reads ids 2000 to 2499 with
                    // length 500.
                    if (productsToDisapproveAmount < ProductsPortionForDisapproval)
                    {
                        portionIndex = productsToDisapproveAmount;
                    }
                    var guids = data.ProductsToDisapproveIds.GetRange(index, portionIndex);
                    disapproveItemsService.DisapproveProducts(guids);

                    index += ProductsPortionForDisapproval;
                    // Remaining is lowered by a full batch even on the last pass, and is only read
                    // again at the top of the next iteration.
                    productsToDisapproveAmount -= ProductsPortionForDisapproval;

                    DoProgressStep();
                }
            }

            Data.Stage = "Successfully finished!";

            TimeSpan tQuery = DateTime.Now - tStart;
            int ms = tQuery.Milliseconds;

            return new TaskWorkResult();
        }
        #endregion
    }

    [EngineTaskDataAttribute("Disapprove a list of selected products")]
    public class DisapproveItemsTaskData
    {
        public System.Collections.Generic.List<Guid> ProductsToDisapproveIds { get; private set; }

        public DisapproveItemsTaskData(System.Collections.Generic.List<Guid> productsToDisapproveIds)
        {
            ProductsToDisapproveIds = productsToDisapproveIds;
        }
    }
}
