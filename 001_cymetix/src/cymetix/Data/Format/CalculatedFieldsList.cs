using System.Collections.Generic;

namespace cymetix.Data.Format
{
    public class CalculatedFieldsList<T> where T : CalculatedFieldFromMany
    {
        private List<T> internalCalculatedFieldList = new List<T>();

        /// <summary>
        /// Gets the <see cref="CalculatedFieldFromMany"/> at the specified index.
        /// </summary>
        public T this[int index]
        {
            get { return internalCalculatedFieldList[index]; }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return internalCalculatedFieldList.Count; }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            internalCalculatedFieldList.Clear();
        }

        /// <summary>
        /// Adds the specified calculated field from many.
        /// </summary>
        /// <param name="calculatedFieldFromMany">The calculated field from many.</param>
        public void Add(T calculatedFieldFromMany)
        {
            internalCalculatedFieldList.Add(calculatedFieldFromMany);
        }

        /// <summary>
        /// Removes at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            internalCalculatedFieldList.RemoveAt(index);
        }

        /// <summary>
        /// Removes the specified calculated field from many.
        /// </summary>
        /// <param name="calculatedFieldFromMany">The calculated field from many.</param>
        public bool Remove(T calculatedFieldFromMany)
        {
            return internalCalculatedFieldList.Remove(calculatedFieldFromMany);
        }

        /// <summary>
        /// Binds to output list.
        /// </summary>
        /// <param name="outputList">The output list.</param>
        public bool BindToOutputList(Fields outputList)
        {
            // An empty list counts as bound successfully.
            bool result = true;
            for (int i = 0; i < internalCalculatedFieldList.Count; i++)
            {
                result = internalCalculatedFieldList[i].BindToOutputList(outputList);
                // Stops at the first field that fails, so the fields after it keep whatever
                // bindings they had before.
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Substitutes the fields.
        /// </summary>
        /// <param name="outputFieldsList">The output fields list.</param>
        public void SubstituteFields(Fields outputFieldsList)
        {
            for (int i = 0; i < Count; i++)
            {
                // Concatenated fields are skipped because they are added to the output as new
                // columns rather than replacing existing ones.
                if (this[i] is CalculatedFieldFromManyWithoutCumulativeField)
                {
                    (this[i] as CalculatedFieldFromManyWithoutCumulativeField).SubstituteFields(outputFieldsList);
                }
                
            }
        }
    }
}
