/*
 * Chart data source that turns a list of hash objects into chart items: each hash becomes one item
 * named by its title, with every other key as a coordinate.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public class ChartShowDataSource : ChartDataSource
    {
        private System.Collections.IList obj;
        public ChartShowDataSource(System.Collections.IList data)
        {
            this.obj = data;
            // Both constructors refresh at once; the parameterless one leaves obj null, so it
            // starts empty.
            DoRefresh();
        }
        public ChartShowDataSource()
        {
            DoRefresh();
        }

        protected override void DoRefresh()
        {
            // Items are cleared first, so a repeated refresh does not add duplicates.
            this.ClearItems();

            if (obj == null)
                return;

            foreach (IHashObject data in obj)  
            {
                ChartItem chartItem = AddItem(data.GetValue<string>("title"));
                this.Add(chartItem, data);
            }
        }


        /// <summary>
        /// Example: {title: A, q1: 5, q2: 7} gives item A with coordinates q1 = 5 and q2 = 7; each
        /// value is read as decimal.
        /// </summary>
        public void Add(ChartItem chartItem, IHashObject data)
        {
            
            foreach (string key in data.Keys)
            {
                if (key == "title") continue; 
                string coordinateKey = key;
                chartItem.AddCoordinate(coordinateKey, data.GetValue<decimal>(key));
            }
        }
    }
}
