<Form>
  <HiddenField Name="edTypeid" />
  <HiddenField Name="edAction" />
  <HiddenField Name="edParId" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="edRandom" />
  <HiddenField Name="newptypeid" />
  <HiddenField Name="SonCount" />
  <HiddenField Name="SonNum" />
  <HiddenField Name="viewFlag" />
  <HiddenField Name="moreUnitData" />
  <HiddenField Name="AuxiliaryUnitData" />
  <HiddenField Name="CurrentSortID" />
  <HiddenField Name="editunit" />
  <VPanel Name="pPrint" />
  <PageControl Name="pageControl" />
  <TabPage Name="tbBaseInfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edName" />
  <TextEdit Name="edPinyin" />
  <TextEdit Name="edStandard" />
  <XWSelectorEdit Name="edEntryCode" />
  <TextEdit Name="edType" />
  <TextEdit Name="edArea" />
  <NumberEdit Name="edWeight" />
  <NumberEdit Name="edVolume" />
  <CheckBox Name="IfUseEntryCode" Text="使用条形码" />
  <CheckBox Name="IfUseGoodsNum" Text="批号管理" />
  <CheckBox Name="IsService" Text="doCheckIsService" />
  <CheckBox Name="iscombinationproduct" Text="doCheckiscombinationproduct" />
  <CheckBox Name="IsScaleWeight" Text="doScaleWeightChange" />
  <DropDownEdit Name="ScaleWeightType" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="selectptypelanvato" />
  <XWSelectorEdit Name="itypeselector" />
  <XWSelectorEdit Name="selectCustomItemtype" />
  <NumberEdit Name="validdays" />
  <XWSelectorEdit Name="ktypeSelector" />
  <HiddenField Name="hidCustomItemId" />
  <HiddenField Name="hidCustomItemFrom" />
  <HiddenField Name="hidCustomItemReferenceIdList" />
  <XWSelectorEdit Name="SelectTaxInfo" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="usefullifeday" />
  <XWSelectorEdit Name="selectBtype" />
  <NumberEdit Name="edintegral" />
  <HPanel Name="serialVisible" />
  <NumberEdit Name="serialcount" />
  <CheckBox Name="ifserial" Text="序列号管理勾选改变" />
  <MemoEdit Name="edComment" />
  <TabPage Name="setUnit" />
  <VPanel Name="Unit" />
  <SelectorEdit Name="BaseUnit" DataField="BaseUnit" />
  <SelectorEdit Name="FZUnit" />
  <NumberEdit Name="buydefaultrate" />
  <SelectorEdit Name="SaleUnit" />
  <SelectorEdit Name="SaleAuxiliaryUnit" />
  <NumberEdit Name="saledefaultrate" />
  <SelectorEdit Name="BuyUnit" />
  <SelectorEdit Name="StockUnit" />
  <NumberEdit Name="omprice" />
  <Button Name="AddGridData" Text="新增一行空单位" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
    <SelectorColumn Name="__卍grid卍selectorColumn3" />
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn20" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
    <Column DataField="presaleprice1" />
    <Column DataField="presaleprice2" />
    <Column DataField="presaleprice3" />
    <Column DataField="presaleprice4" />
    <Column DataField="presaleprice5" />
    <Column DataField="presaleprice6" />
    <Column DataField="presaleprice7" />
    <Column DataField="presaleprice8" />
    <Column DataField="presaleprice9" />
    <Column DataField="presaleprice10" />
    <Column DataField="prebuyprice1" />
    <Column DataField="prebuyprice2" />
    <Column DataField="prebuyprice3" />
    <Column DataField="prebuyprice4" />
    <Column DataField="prebuyprice5" />
    <Column DataField="topbuyprice" />
    <Column DataField="retailprice" />
    <Column DataField="topsaleprice" />
    <Column DataField="lowsaleprice" />
  </XWGrid>
  <Button Name="btnTransRates" Text="dobtnTransRates" />
  <TabPage Name="ifdetailprice" />
  <VPanel Name="detailPrice" />
  <NumberEdit Name="edprebuyprice1" />
  <NumberEdit Name="edprebuyprice2" />
  <NumberEdit Name="edprebuyprice3" />
  <NumberEdit Name="edprebuyprice4" />
  <NumberEdit Name="edprebuyprice5" />
  <NumberEdit Name="edtopbuyprice" />
  <NumberEdit Name="edpresaleprice1" />
  <NumberEdit Name="edpresaleprice2" />
  <NumberEdit Name="edpresaleprice3" />
  <NumberEdit Name="edpresaleprice4" />
  <NumberEdit Name="edpresaleprice5" />
  <NumberEdit Name="edpresaleprice6" />
  <NumberEdit Name="edpresaleprice7" />
  <NumberEdit Name="edpresaleprice8" />
  <NumberEdit Name="edpresaleprice9" />
  <NumberEdit Name="edpresaleprice10" />
  <NumberEdit Name="edretailprice" />
  <NumberEdit Name="edtopsaleprice" />
  <NumberEdit Name="edlowsaleprice" />
  <VPanel Name="OMVpanel" />
  <CheckBox Name="omuse" Text="增加文本输入框是否可用的逻辑" />
  <TabPage Name="tbPic" />
  <VPanel Name="pic" />
  <ImageViewer Name="imglist" />
  <Button Name="btnUpImg" Text="doUpImg" />
  <Button Name="btnDelImg" Text="doDelImg" />
  <TabPage Name="tbCostom" />
  <VPanel Name="vpCostom" />
  <VPanel Name="VpanelCostom" />
  <TabPage Name="tbStock" />
  <VPanel Name="vpStock" />
  <VPanel Name="VpanelStock" />
  <XWGrid Name="gridStock">
    <SelectorColumn Name="__卍gridStock卍selectorColumn1" />
    <Column DataField="kfullname_kfullname" />
  </XWGrid>
  <XWGrid Name="CommissionGrid" />
  <XWPrintButton Name="print" />
  <HSpacer Name="printPannel" />
  <Button Name="btnTrans" Text="编号生成条码" />
  <Button Name="btnAddCustom" Text="自定义属性" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="确定" />
  <CloseButton Name="closebtn" />
</Form>
