/*
 * Loads master data items from a data service, groups them by Key in order of first appearance,
 * and gives each item a group id and its group's size. It then runs the statistics calculator over
 * those groups and copies each result under a name. LoadProductItems must run before
 * CalculateStatistics. Otherwise the dictionary is still the empty one made in the constructor,
 * and every statistic comes out as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Import.MasterItems.StatisticsEngine;

namespace BrivoRia.Import.MasterItems
{
    public class ProductItemsManager
    {
        #region Instance fields

        private List<MasterDataItem> _productItemsList;
        private Dictionary<String, List<MasterDataItem>> _productItemsDictionary;
        private StatisticsCalculator _statisticsCalculator;
        private Dictionary<String, int> _parameters;

        #endregion

        #region Instance constructors

        public ProductItemsManager()
        {
            ProductItemsList = new List<MasterDataItem>();
            ProductItemsDictionary = new Dictionary<String, List<MasterDataItem>>();
            _statisticsCalculator = new StatisticsCalculator();
            _parameters = new Dictionary<string, int>();
        }

        #endregion

        #region Properties

        public List<MasterDataItem> ProductItemsList
        {
            get { return _productItemsList; }
            private set { _productItemsList = value; }
        }

        public Dictionary<String, List<MasterDataItem>> ProductItemsDictionary
        {
            get { return _productItemsDictionary; }
            private set { _productItemsDictionary = value; }
        }

        public StatisticsCalculator Calculator
        {
            get { return _statisticsCalculator; }
        }

        public Dictionary<String, int> Parameters
        {
            get { return  _parameters;}
        }

        #endregion

        #region Methods

        public void LoadProductItems()
        {
            // The service is disposed as soon as the list is fetched, so nothing after this line
            // depends on it.
            using (IDataSourceService service = ServiceFactory.CreateDataSourceService(true))
                ProductItemsList = service.GetAllItemsList();
            // A null result is replaced with an empty list and an empty dictionary. This lets
            // later code enumerate them without null checks.
            if (ProductItemsList != null)
            {
                BuildProductItemsDictionary();
            }
            else
            {
                ProductItemsList = new List<MasterDataItem>();
                ProductItemsDictionary = new Dictionary<string, List<MasterDataItem>>();
            }
        }

        private void BuildProductItemsDictionary()
        {
            // Ids start at 0 and count up as new keys appear. For keys A, B, A, the items get ids
            // 0, 1, 0.
            var groupId = 0;
            // The dictionary is rebuilt from scratch, so calling LoadProductItems again does not
            // merge the new groups into the old ones.
            ProductItemsDictionary = new Dictionary<String, List<MasterDataItem>>();

            foreach (MasterDataItem item in ProductItemsList)
            {
                List<MasterDataItem> group;
                if (!ProductItemsDictionary.ContainsKey(item.Key))
                {
                    group = new List<MasterDataItem>();
                    item.GroupId = groupId;
                    ProductItemsDictionary.Add(item.Key, group);
                    groupId++;
                }
                else
                {
                    group = ProductItemsDictionary[item.Key];
                    // group[0] is the first item added for this key, and it already holds the id
                    // assigned when the key was new.
                    item.GroupId = group[0].GroupId;
                }

                group.Add(item);
            }
            // This runs only after grouping is complete, so each Count is final. For example, a
            // group of 3 items sets ItemsInGroup to 3 on each of them. Each parallel task touches
            // only its own group's items.
            ProductItemsDictionary.Values.AsParallel().ForAll(g =>
                                                                  {
                                                                      g.ForEach(i => i.ItemsInGroup = g.Count); 
                                                                  });

        }

        public void CalculateStatistics()
        {
            Calculator.CalculateStatistics(ProductItemsDictionary);
            // Clearing first matters because Add throws on a duplicate key when statistics are
            // calculated a second time.
            Parameters.Clear();
            Calculator.Calculators.ForEach(c => Parameters.Add(c.Type.GetNameByType(), Calculator[c.Type]));
        }

        #endregion
    }
}
