/*
 * Switches a bill grid row between its two units of measure and keeps the row's quantities and
 * prices consistent. doChangeUnit checks the selected row and shows a unit picker. On confirmation
 * it rescales the row through UnitConvertToSmall or UnitConvertTobig and writes it back to the row
 * hash. It then refreshes the assistant-unit display through the static path, recalculates cost
 * totals and updates the grid. The static StaPack is shared by all instances and by Run, so
 * constructing a runner with a pack changes what Run uses.
 */
using System;
using CarpaServer.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaClient.Plug;
namespace  CarpaClient.Vch
{ 	public class AssistantUnitRunner
	{
        /// <summary>
        /// Read by doChangeUnit's audit check, its cost recalculation and GetCostPrice's bill type
        /// check.
        /// </summary>
        private GoodsBillUI Pack;
        /// <summary>
        /// Fallback pack for _modifyAssistantUnitDisplay. The last runner constructed with a pack
        /// overwrites it, and so does a non-null "tbname" value in the data.
        /// </summary>
        static   GoodsBillUI StaPack;
        public AssistantUnitRunner()
        {
        }

        public AssistantUnitRunner(GoodsBillUI pack)
        {
            Pack = pack;
            StaPack = pack;
        }

        /// <summary>
        /// Static entry point that needs no instance. It finds the bill UI through StaPack or the
        /// row's "tbname" value.
        /// </summary>
        public static void Run(IHashObject data_)
        {
            _modifyAssistantUnitDisplay(data_);
        }


		private static void _modifyAssistantUnitDisplay( IHashObject data_ )
		{
		    Data_modifyAssistantUnitDisplay p_ = new Data_modifyAssistantUnitDisplay();
			p_.FromHash( data_ );
            // With no quantity, both assistant-unit fields are cleared and written back, and no
            // grid calculation runs.
            if (p_.qty == null)
            {
                p_.assistantunit = null;
                p_.assistantunit1 = null;
                p_.FillHash(data_);
            }
            else
            {
                // The mapped fields are written back into the hash before SetAssistantUnit reads
                // it.
                p_.FillHash(data_);
                try
                {
                    // A bill UI carried in the row under "tbname" takes priority, and it also
                    // replaces the shared StaPack for later calls.
                    if (data_.GetValue<GoodsBillUI>("tbname", null)!=null)
                        StaPack = data_.GetValue<GoodsBillUI>("tbname", null);
                    GridCalcRunnerNew gridCalc = new GridCalcRunnerNew(StaPack);
                    gridCalc.SetAssistantUnit(data_);
                }
                catch
                {
                }
            }
		}

	
        static decimal parseInt(decimal? p)
        {
            
                    return (decimal)System.Math.Floor((double)p);

        }
        
        static decimal parseInt(decimal p)
        {
            return (decimal)System.Math.Floor((double)p);
        }

        /// <summary>
        /// Returns silently when the bill is audited, the grid is read-only, no row is selected or
        /// the row has no typeid. The later guards show an alert before returning.
        /// </summary>
        public void doChangeUnit(DataGrid grid )
        {
            if (Pack._auditFlag)
                return;
            if (grid.IsReadOnly)  return;

            IHashObject _data = grid.SelectedRowData;
            if (_data == null) return;
            Data_modifyAssistantUnitDisplay data = new Data_modifyAssistantUnitDisplay();
            data.FromHash(_data);
            if (string.IsNullOrEmpty(data.typeid)) return;

            if (UIUtils.CheckAlert(!UserConfig.DoubleUnit,"系统没有使用双单位！")) return;
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(data.serial),"该行商品已经录入序列号，不能切换单位！")) return;
            if (UIUtils.CheckAlert(UserConfig.mngSerial && data.ifserial == "1", "序列号商品，不能切换单位！")) return;

            // A zero unitrate is rejected here, so the later divisions by unitrate never divide by
            // zero.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.unitone) || string.IsNullOrEmpty(data.unittwo) || data.unitrate == 0,"该行商品没有使用双单位！")) return;

            // Key 0 stands for unitone and key 1 for unittwo, matching the isunittwo value
            // compared in the Ok handler.
            HashObjectList list = new HashObjectList();
            HashObject hash = new HashObject();
            hash.Add("unitkey", 0);
            hash.Add("unitname", data.unitone);
            list.Add(hash);
            
            HashObject hash1 = new HashObject();
            hash1.Add("unitkey", 1);
            hash1.Add("unitname", data.unittwo);
            list.Add(hash1);

            // Relation text for the picker, in the form one unittwo equals unitrate unitone. For
            // example, with unittwo "box", unitone "piece" and rate 12 it says one box equals 12
            // pieces.
            string relation = string.Format("1{0}={1}{2}", data.unittwo, NumberUtils.Format(data.unitrate, 0, 4), data.unitone);

            var popup = ObjectFactory.Create<BillSelectUnitAction>(typeof(BillSelectUnitAction));
 
            popup.ExecuteModal();
  
            // Preselects the row's current unit: index 0 when unit equals unitone, otherwise index
            // 1.
            popup.Form.Loaded += (sender_, e_) =>
            {
                popup.Form.UniteRelation.Text = relation; //单位换算
                popup.Form.UnitList.DataSource = list;

                if (data.unit == data.unitone)
                {
                    popup.Form.UnitList.SelectedIndex = 0;
                }
                else
                {
                    popup.Form.UnitList.SelectedIndex = 1;
                }
            };
            popup.Form.Ok += (sender_, e_) =>
            {
                string selectedname = popup.returnValue.GetValue<string>("selectedname");
                int selectedkey = popup.returnValue.GetValue<int>("selectedkey");

                // Picking the unit already in use leaves the row unchanged.
                if (data.isunittwo  != selectedkey )
                {
                    // Only one of these two calls does any work. ToSmall acts when isunittwo is 1
                    // and ToBig when it is not, so the row is rescaled from its current unit
                    // before isunittwo changes below.
                    UnitConvertToSmall(data);
                    UnitConvertTobig(data);
                    data.unit = selectedname;
                    data.isunittwo = selectedkey;
                    data.FillHash(_data);
                    // Refreshes the assistant-unit display and recalculates cost totals from the
                    // rescaled hash, and only then pushes the row into the grid.
                    _modifyAssistantUnitDisplay(_data);
                    new GridCalcRunner(Pack)._CalcCostTotal(_data);
                    grid.ModifySelectedRowData(_data);
                }
            };
            // Returns focus to qty when that column is visible. Otherwise it moves to usercode on
            // the next row, if that column exists.
            popup.Form.Closed += (sender, e) =>
            {
                if (grid.FindColumn("qty").IsVisible)
                {
                    grid.FocusSelectedRowColumn("qty");
                }
                else if (grid.FindColumn("usercode") != null) grid.FocusNextRowColumn("usercode");
            };
        }

         
        /// <summary>
        /// Divides costprice by unitrate, rounded to 4 decimals, for one bill type only. Other bill
        /// types keep costprice unchanged on this path.
        /// </summary>
        public void GetCostPrice(Data_modifyAssistantUnitDisplay data)
        {
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.金蝶系统以前赊购 ) return;
            if (data.costprice == null) return;
            data.costprice = Math.roundTo(data.costprice  / data.unitrate, 4);
        }
        
         /// <summary>
         /// Converts unittwo figures to unitone: quantities are multiplied by unitrate and prices
         /// divided. For example, rate 12 turns qty 2 and price 60 into qty 24 and price 5.
         /// </summary>
         public void UnitConvertToSmall(Data_modifyAssistantUnitDisplay data)
        {
                if (data.isunittwo != 1) return;
                GetQty(data);
                GetReachqty(data);
                GetNocompleteqty(data);
                GetPrice(data);
                GetTaxprice(data);
                GetDiscountprice(data);
                GetCostPrice(data);
        }

        /// <summary>
        /// Reverse of UnitConvertToSmall, for rows in unitone. With rate 12, qty 24 and price 5
        /// become qty 2 and price 60. With rate 3, qty 10 becomes 3.3333 after rounding to 4
        /// decimals.
        /// </summary>
        public void UnitConvertTobig(Data_modifyAssistantUnitDisplay data)
        {
            if (data.isunittwo == 1) return;

            if (data.qty != null)
                data.qty = Math.roundTo(data.qty  / data.unitrate , 4);
            if (data.reachqty != null)
                data.reachqty = Math.roundTo(data.reachqty  / data.unitrate , 4);
            if (data.nocompleteqty != null)
                data.nocompleteqty = Math.roundTo(data.nocompleteqty  / data.unitrate , 4);
            if (data.price != null)
                data.price = Math.roundTo(data.price  * data.unitrate , 4);
            if (data.taxprice != null)
                data.taxprice = Math.roundTo(data.taxprice  * data.unitrate , 4);
            if (data.discountprice != null)
                data.discountprice = Math.roundTo(data.discountprice  * data.unitrate , 4);
            if (data.costprice != null)
                data.costprice = Math.roundTo(data.costprice * data.unitrate, 4);
        }

        /// <summary>
        /// Each helper leaves a null field untouched and otherwise scales one field by unitrate,
        /// rounding to 4 decimals.
        /// </summary>
        public void GetQty(Data_modifyAssistantUnitDisplay data)
        {
            if (data.qty == null) return;
            data.qty = Math.roundTo(data.qty  * data.unitrate, 4);
        }

        public void GetDiscountprice(Data_modifyAssistantUnitDisplay data)
        {
            if (data.discountprice == null) return;
            data.discountprice = Math.roundTo(data.discountprice  / data.unitrate, 4);
        }
        
        public void GetTaxprice(Data_modifyAssistantUnitDisplay data)
        {
            if (data.taxprice == null) return;
            data.taxprice = Math.roundTo(data.taxprice  / data.unitrate, 4);
        }

        public void GetPrice(Data_modifyAssistantUnitDisplay data)
        {
            if (data.price == null) return;
            data.price = Math.roundTo(data.price  / data.unitrate , 4);
        }

        public void GetNocompleteqty(Data_modifyAssistantUnitDisplay data)
        {
            if (data.nocompleteqty == null) return;
            data.nocompleteqty = Math.roundTo(data.nocompleteqty  * data.unitrate, 4);
        }

        public void GetReachqty(Data_modifyAssistantUnitDisplay data)
        {
            if (data.reachqty == null) return;
            data.reachqty = Math.roundTo(data.reachqty  * data.unitrate , 4);
        }



		/// <summary>
		/// Typed view of a grid row hash. FromHash fills the fields and FillHash copies them back,
		/// so changes reach the row only after FillHash.
		/// </summary>
		public class Data_modifyAssistantUnitDisplay : ObjectHashMapper
		{
			public decimal? qty;
			public decimal? reachqty;
			public decimal? nocompleteqty;
			public object assistantunit;
			public object assistantunit1;
			/// <summary>
			/// Number of unitone per one unittwo, as the picker's relation text shows. A zero value
			/// means the row has no double unit.
			/// </summary>
			public decimal unitrate;
            public string unit;
            public string unitone;
            public string unittwo;
            /// <summary>
            /// 1 when the row is in unittwo, otherwise in unitone, matching the picker's unitkey.
            /// </summary>
            public int isunittwo;
            public string typeid;
            public string serial;
            public string ifserial;
            public decimal? price;
            public decimal? taxprice;
            public decimal? discountprice;
            public decimal? costprice;
		}
	}
}
