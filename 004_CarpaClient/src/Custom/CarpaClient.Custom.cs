/*
 * Sets up a dialog where the user binds business parameters to the controls of one bill type.
 * InitPage reads the "id" page parameter and fills ParamList with some of five parameter kinds
 * (values 0 to 4). Picking a kind in ParamList fills ParamType with control entries taken from
 * MatchTypeSource, plus a grid entry tagged with a matchbasictype. Picking an entry writes its
 * controlname into the BusinessParams record that has the same basictype, while the day count goes
 * to the record captioned "最近天数". DoLoading attaches the handlers, and Initialize then runs the
 * first selection directly.
 */
namespace CarpaClient.Custom {
    using CarpaServer.Custom.Proxy;
    using System.Collections.Generic;
    using System.Linq;
    using Carpa.Collections;
    using CarpaClient;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    
    
    public class BusinessParamsSettingAction : Galbenia.Windows.Controls.PageAction<BusinessParamsSettingForm, CarpaServer.Custom.Proxy.BusinessParamsSettingServiceProxy> {
        
        /// <summary>
        /// Parameter records found by basictype or paramcaption; the handlers only change fields of
        /// the matched record and never add or remove entries.
        /// </summary>
        public System.Collections.IList BusinessParams;
        
        private Carpa.Collections.IHashObjectList TypeList;
        
        /// <summary>
        /// Only used to fill groupid in ParamType_Change; InitPage takes the bill type from the
        /// "id" page parameter, not from here.
        /// </summary>
        public int SelectedVchtype {
            get;
            set;
        }
        
        /// <summary>
        /// Searched by controlname for the Ktype, Ktype2, Etype and Btype entries that
        /// ParamList_Change offers in ParamType.
        /// </summary>
        public Carpa.Collections.IHashObjectList MatchTypeSource {
            get;
            set;
        }
        
        /// <summary>
        /// Base initialization runs first, then InitPage fills the lists and makes the first
        /// selection.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            this.InitPage();
        }
        
        /// <summary>
        /// Each bill type id adds its own subset of the five items. For example, id 12 adds the
        /// items with values 0 and 1, so index 0 selects value 0 and ParamType gets the
        /// Ktype/Ktype2 entries plus a grid entry with matchbasictype 5.
        /// </summary>
        protected void InitPage() {
            Galbenia.Windows.Controls.ListItem stockitem = new Galbenia.Windows.Controls.ListItem();
            stockitem.Value = ((object)(0));
            stockitem.Text = "仓库";
            Galbenia.Windows.Controls.ListItem goodsitem = new Galbenia.Windows.Controls.ListItem();
            goodsitem.Value = ((object)(1));
            goodsitem.Text = "商品";
            Galbenia.Windows.Controls.ListItem empitem = new Galbenia.Windows.Controls.ListItem();
            empitem.Value = ((object)(2));
            empitem.Text = "职员";
            Galbenia.Windows.Controls.ListItem agentitem = new Galbenia.Windows.Controls.ListItem();
            agentitem.Value = ((object)(3));
            agentitem.Text = "往来单位";
            Galbenia.Windows.Controls.ListItem dayitem = new Galbenia.Windows.Controls.ListItem();
            dayitem.Value = ((object)(4));
            dayitem.Text = "最近天数";
            // A missing "id" gives 0, which no case handles, so ParamList gets no items.
            int vchtype = this.PageParams.GetValue<int>("id", 0);
            switch (vchtype) {
                case 1:
                    this.Form.ParamList.Items.Add(empitem);
                    this.Form.ParamList.Items.Add(dayitem);
                    break;
                case 2:
                    this.Form.ParamList.Items.Add(empitem);
                    this.Form.ParamList.Items.Add(dayitem);
                    break;
                case 3:
                    this.Form.ParamList.Items.Add(empitem);
                    this.Form.ParamList.Items.Add(dayitem);
                    break;
                case 4:
                    this.Form.ParamList.Items.Add(empitem);
                    this.Form.ParamList.Items.Add(dayitem);
                    break;
                case 5:
                    this.Form.ParamList.Items.Add(agentitem);
                    break;
                case 6:
                    this.Form.ParamList.Items.Add(agentitem);
                    break;
                case 7:
                    this.Form.ParamList.Items.Add(agentitem);
                    break;
                case 8:
                    this.Form.ParamList.Items.Add(agentitem);
                    break;
                case 9:
                    this.Form.ParamList.Items.Add(goodsitem);
                    break;
                case 10:
                    this.Form.ParamList.Items.Add(goodsitem);
                    break;
                case 11:
                    this.Form.ParamList.Items.Add(goodsitem);
                    this.Form.ParamList.Items.Add(dayitem);
                    break;
                case 12:
                    this.Form.ParamList.Items.Add(stockitem);
                    this.Form.ParamList.Items.Add(goodsitem);
                    break;
                case 13:
                    this.Form.ParamList.Items.Add(stockitem);
                    this.Form.ParamList.Items.Add(goodsitem);
                    break;
            }
            // The list is refreshed before the selection is set, so index 0 is the first item
            // added by the switch. The handler is then called directly, not through the Change
            // event.
            this.Form.ParamList.RefreshItems();
            this.Form.ParamList.SelectedIndex = 0;
            this.ParamList_Change(null, null);
            this.Form.Days.Value = ((object)(0));
        }
        
        /// <summary>
        /// Attaches the form's handlers; when the form is Loaded, ParamType_Change runs again for
        /// the entry selected at that point.
        /// </summary>
        internal void DoLoading(object sender, System.EventArgs e) {
            this.Form.ParamList.Change += new System.EventHandler(this.ParamList_Change);
            this.Form.ParamType.Change += new System.EventHandler(this.ParamType_Change);
            this.Form.Days.Change += new System.EventHandler(this.Days_Change);
            this.Form.BtnConfirm.Click += new System.EventHandler(this.BtnConfirm_Click);
            this.Form.Loaded += new System.EventHandler(this.Form_Loaded);
        }
        
        internal void Form_Loaded(object sender, System.EventArgs e) {
            this.ParamType_Change(null, null);
        }
        
        /// <summary>
        /// For values 0 to 3, builds ParamType's source with the matching MatchTypeSource entries
        /// first (any not found are skipped) and the grid entry last. The grid's matchbasictype is
        /// 5, 2, 4 or 3 for values 0, 1, 2 or 3. Value 4 only switches to the Days box.
        /// </summary>
        internal void ParamList_Change(object sender, System.EventArgs e) {
            System.Collections.IList source = new System.Collections.ArrayList();
            Carpa.Collections.IHashObject gridobj = new Carpa.Collections.HashObject();
            gridobj["controlname"] = "Base_GRID";
            gridobj["name"] = "表格";
            // The unboxing cast needs an int value, and every item InitPage adds holds one.
            int ptype = ((int)(this.Form.ParamList.Value));
            switch (ptype) {
                case 0:
                    this.Form.ParamType.Label = "仓库";
                    this.Form.ParamType.IsVisible = true;
                    this.Form.Days.IsVisible = false;
                    // Ktype comes before Ktype2, so when Ktype exists it is the entry selected by
                    // index 0.
                    Carpa.Collections.IHashObject kobj = CarpaClient.Vch.ClientBillUtils.TransformList(this.MatchTypeSource).FirstOrDefault(o=>o.GetValue<string>("controlname", string.Empty) == "Ktype");
                    Carpa.Collections.IHashObject koutobj = CarpaClient.Vch.ClientBillUtils.TransformList(this.MatchTypeSource).FirstOrDefault(o=>o.GetValue<string>("controlname", string.Empty) == "Ktype2");
                    if ((kobj != null)) {
                        source.Add(kobj);
                    }
                    if ((koutobj != null)) {
                        source.Add(koutobj);
                    }
                    gridobj["matchbasictype"] = 5;
                    source.Add(gridobj);
                    break;
                case 1:
                    this.Form.ParamType.Label = "商品";
                    this.Form.ParamType.IsVisible = true;
                    this.Form.Days.IsVisible = false;
                    gridobj["matchbasictype"] = 2;
                    source.Add(gridobj);
                    break;
                case 2:
                    this.Form.ParamType.Label = "职员";
                    this.Form.ParamType.IsVisible = true;
                    this.Form.Days.IsVisible = false;
                    Carpa.Collections.IHashObject eobj = CarpaClient.Vch.ClientBillUtils.TransformList(this.MatchTypeSource).FirstOrDefault(o=>o.GetValue<string>("controlname", string.Empty) == "Etype");
                    if ((eobj != null)) {
                        source.Add(eobj);
                    }
                    gridobj["matchbasictype"] = 4;
                    source.Add(gridobj);
                    break;
                case 3:
                    this.Form.ParamType.Label = "往来单位";
                    this.Form.ParamType.IsVisible = true;
                    this.Form.Days.IsVisible = false;
                    Carpa.Collections.IHashObject tobj = CarpaClient.Vch.ClientBillUtils.TransformList(this.MatchTypeSource).FirstOrDefault(o=>o.GetValue<string>("controlname", string.Empty) == "Btype");
                    if ((tobj != null)) {
                        source.Add(tobj);
                    }
                    gridobj["matchbasictype"] = 3;
                    source.Add(gridobj);
                    break;
                case 4:
                    this.Form.ParamType.IsVisible = false;
                    this.Form.Days.IsVisible = true;
                    break;
            }
            // Choosing days leaves ParamType's old source and the records it set unchanged.
            if ((ptype == 4)) {
                return;
            }
            // Entries show their "name" and give their "controlname" as the value, so the grid
            // entry's value is "Base_GRID".
            this.Form.ParamType.DataTextField = "name";
            this.Form.ParamType.DataValueField = "controlname";
            this.Form.ParamType.DataSource = source;
            this.Form.ParamType.SelectedIndex = 0;
            this.ParamType_Change(null, null);
        }
        
        /// <summary>
        /// Matches the first BusinessParams record whose basictype equals the selected entry's
        /// matchbasictype, with 0 used when the key is absent. It then stores the selected
        /// controlname, SelectedVchtype as groupid, and an empty classname. For example, the grid
        /// entry offered for value 1 carries matchbasictype 2, so the record with basictype 2 gets
        /// matchcontrol "Base_GRID".
        /// </summary>
        internal void ParamType_Change(object sender, System.EventArgs e) {
            Carpa.Collections.IHashObject selectType = (this.Form.ParamType.SelectedItem as Carpa.Collections.HashObject);
            Carpa.Collections.IHashObject bparam = CarpaClient.Vch.ClientBillUtils.TransformList(this.BusinessParams).FirstOrDefault(o=>o.GetValue<int>("basictype", 0) == selectType.GetValue<int>("matchbasictype", 0));
            bparam["matchcontrol"] = this.Form.ParamType.Value;
            bparam["groupid"] = this.SelectedVchtype;
            bparam["classname"] = string.Empty;
        }
        
        /// <summary>
        /// The caption matched here is the same text as the days item's label. The Days text is
        /// stored as a string under "value".
        /// </summary>
        internal void Days_Change(object sender, System.EventArgs e) {
            Carpa.Collections.IHashObject bparam = CarpaClient.Vch.ClientBillUtils.TransformList(this.BusinessParams).FirstOrDefault(o=>o.GetValue<string>("paramcaption", string.Empty) == "最近天数");
            bparam["value"] = this.Form.Days.Text;
        }
        
        internal void BtnConfirm_Click(object sender, System.EventArgs e) {
            this.Form.DoOk();
        }
        
        public BusinessParamsSettingAction(BusinessParamsSettingForm form) : 
                base(form) {
        }
        
        public BusinessParamsSettingAction() {
        }
        
        /// <summary>
        /// The form layout is read from the Custom/BusinessParamsSetting.gaml resource.
        /// </summary>
        protected override BusinessParamsSettingForm CreateForm() {
            return GamlReader.LoadForm<BusinessParamsSettingForm>("Custom/BusinessParamsSetting.gaml");
        }
    }
}
