<Form>
  <PageControl Name="tab" />
  <CheckBox Name="buypricetrack" Text="请选择进货价格跟踪价格" DataField="buypricetrack" />
  <RadioButtonList Name="buypricetracktype" />
  <DropDownEdit Name="askpricetrack" />
  <DropDownEdit Name="buyorderpricetrack" />
  <DropDownEdit Name="zangupricetrack" />
  <RadioButtonList Name="buypricetrackddetails" />
  <CheckBox Name="askpricebill" />
  <CheckBox Name="buyorderbill" />
  <CheckBox Name="buybill" />
  <CheckBox Name="buybackbill" />
  <CheckBox Name="buygoodsexchangebill" />
  <CheckBox Name="commissionbill1" />
  <CheckBox Name="commissionbill2" />
  <CheckBox Name="commissionbill3" />
  <HPanel Name="appraisalbillpanel" />
  <CheckBox Name="appraisalbill" />
  <CheckBox Name="appraisalBackbill" />
  <CheckBox Name="recbuypricetrack" />
  <CheckBox Name="buystypepricetrack" Text="请选择进货价格跟踪价格" DataField="buystypepricetrack" />
  <CheckBox Name="buystyperecpricetrack" />
  <CheckBox Name="salepricetrack" Text="请选择销售价格跟踪价格" DataField="salepricetrack" />
  <RadioButtonList Name="salepricetracktype" />
  <DropDownEdit Name="quotepricetrack" />
  <DropDownEdit Name="saleorderpricetrack" />
  <DropDownEdit Name="fachupricetrack" />
  <RadioButtonList Name="salepricetrackddetails" />
  <CheckBox Name="quotepricebill" />
  <CheckBox Name="saleorderbill" />
  <CheckBox Name="salebill" />
  <CheckBox Name="combinationorderbill" />
  <CheckBox Name="combinationsalebill" />
  <CheckBox Name="combinationsalebackbill" />
  <CheckBox Name="retailbill" />
  <CheckBox Name="salebackbill" />
  <CheckBox Name="commissionbill5" />
  <CheckBox Name="commissionbill6" />
  <CheckBox Name="commissionbill7" />
  <CheckBox Name="salegoodsexchangebills" />
  <HPanel Name="sendbillpanel" />
  <CheckBox Name="sendbill" />
  <CheckBox Name="sendBackbill" />
  <CheckBox Name="salerecentlypricetrack" />
  <CheckBox Name="salestypepricetrack" Text="请选择销售价格跟踪价格" DataField="salestypepricetrack" />
  <CheckBox Name="salestyperecpricetrack" />
  <TabPage Name="StockPriceTrack" />
  <CheckBox Name="dbckpricetrack" />
  <CheckBox Name="dbrkpricetrack" />
  <Button Name="Sure" Text="保存表单数据" />
</Form>
