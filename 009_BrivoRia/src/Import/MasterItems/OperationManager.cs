/*
 * Keeps an undo/redo history of the Type value of each item in a ProductItemsManager's list. Each
 * state is an array of types aligned by index with that list, and index 0 holds the types captured
 * at construction and is never dropped. DoOperation must be called after the items change in order
 * to record them, while UndoOperation and RedoOperation write a stored state back onto the items.
 * GetChangedItems compares the current state with the first one. The item count is fixed at
 * construction, so the list must keep the same length and order.
 */
using System.Collections.Generic;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems
{
    public class OperationManager
    {
        public OperationManager(ProductItemsManager productItemsManager)
        {
            ProductItemsManager = productItemsManager;
            States = new List<ProductItemType[]>();
            States.Add(TakeSnapshot(productItemsManager.ProductItemsList));
            ItemsCount = productItemsManager.ProductItemsList.Count;
        }

        #region Поля и свойства

        private int _currentStepIndex;
        private int _itemsCount;
        private readonly ProductItemsManager ProductItemsManager;
        /// <summary>
        /// Upper bound for CurrentStepIndex; together with the initial state, this keeps at most 11
        /// arrays in States.
        /// </summary>
        private const int MaxStepsToStore = 10;
        /// <summary>
        /// Snapshots in chronological order; the entry at CurrentStepIndex is the one last recorded
        /// or restored.
        /// </summary>
        private readonly List<ProductItemType[]> States;

        private int CurrentStepIndex
        {
            get { return _currentStepIndex; }
            set { _currentStepIndex = value; }
        }

        private int ItemsCount
        {
            get { return _itemsCount; }
            set { _itemsCount = value; }
        }

        public bool CanUndo
        {
            get { return CurrentStepIndex > 0; }
        }

        public bool CanRedo
        {
            get { return CurrentStepIndex < States.Count - 1; }
        }

        public int UndoCount
        {
            get { return CurrentStepIndex; }
        }

        public int RedoCount
        {
            // Example: with four states and the current index at 1, two steps remain to redo.
            get { return States.Count - CurrentStepIndex - 1; }
        }

        #endregion

        #region Операции с историей состояний данного сопоставления

        /// <summary>
        /// Copies only the Type of each item, not the items themselves.
        /// </summary>
        private ProductItemType[] TakeSnapshot(List<MasterDataItem> items)
        {
            var snapshot = new ProductItemType[items.Count];
            for (var i = 0; i < items.Count; i++)
                snapshot[i] = items[i].Type;
            return snapshot;
        }

        public List<MasterDataItem> GetChangedItems()
        {
            var result = new List<MasterDataItem>();
            var primitiveItems = States[0];
            var currentItems = States[CurrentStepIndex];

            // An item that was changed and then set back to its first type is not reported.
            for (var i = 0; i < ItemsCount; ++i)
                if (primitiveItems[i] != currentItems[i])
                    result.Add(ProductItemsManager.ProductItemsList[i]);

            return result;
        }
        #endregion

        #region Операции по переходу к определенному шагу и перемещения по истории

        private bool GoToStep(int stepIndex)
        {
            // Indexes that are out of range or equal to the current one are ignored, and the
            // method returns false.
            if ((stepIndex >= 0) && (stepIndex < States.Count) && (stepIndex != CurrentStepIndex))
            {
                var items = States[stepIndex];
                // Writes every stored type back onto the live item at the same index.
                for (var i = 0; i < ItemsCount; ++i)
                    ProductItemsManager.ProductItemsList[i].Type = items[i];
                CurrentStepIndex = stepIndex;
                
                return true;
            }
            return false;
        }

        public void DoOperation()
        {
            // Recording after an undo discards every redo state beyond the current one.
            if (CurrentStepIndex < States.Count - 1)
                States.RemoveRange(CurrentStepIndex + 1, States.Count - CurrentStepIndex - 1);

            // Example: at index 10 the oldest recorded step, States[1], is removed and the index
            // drops to 9, then the new snapshot brings it back to 10; States[0] survives, so undo
            // can still reach the original types.
            if (CurrentStepIndex == MaxStepsToStore)
            {
                States.RemoveAt(1);
                CurrentStepIndex--;
            }

            States.Add(TakeSnapshot(ProductItemsManager.ProductItemsList));
            CurrentStepIndex++;
        }

        public void UndoOperation()
        {
            if (CanUndo)
                GoToStep(CurrentStepIndex - 1);
        }

        public void RedoOperation()
        {
            if (CanRedo)
                GoToStep(CurrentStepIndex + 1);
        }
        #endregion
    }
}
