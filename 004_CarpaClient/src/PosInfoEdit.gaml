<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="edPosID" />
  <HiddenField Name="edEnableEdit" />
  <HiddenField Name="edState" />
  <HiddenField Name="random" />
  <HiddenField Name="edKID" />
  <PageControl Name="pageControl" />
  <TabPage Name="tbPosInfo" />
  <VPanel Name="posinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edPinyin" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="BankCard" />
  <CheckBox Name="startbankrate" Text="控制rate是否可选" />
  <SelectorEdit Name="rateid" DataField="rateid" />
  <XWSelectorEdit Name="Cash" />
  <XWSelectorEdit Name="Alipay" />
  <XWSelectorEdit Name="WxPay" />
  <XWSelectorEdit Name="gbtype" />
  <DropDownEdit Name="PassType" />
  <CheckBox Name="enablebtype" Text="启用POS终端[快捷支付]|2013-09-30" />
  <MemoEdit Name="edcomment" />
  <TabPage Name="tbOtherDisplay" />
  <VPanel Name="otherdisplay" />
  <CheckBox Name="displayptypepic" />
  <CheckBox Name="displayadvpic" Text="控制秒是否可输入" />
  <NumberEdit Name="frequencysecond" />
  <VPanel Name="pic" />
  <ImageViewer Name="imglist" />
  <Image Name="img" />
  <Button Name="btnUpImg" Text="doUpImg" />
  <Button Name="btnDelImg" Text="删除图片" />
  <TabPage Name="tbOtherPosInfo" />
  <VPanel Name="otherposinfo" />
  <DropDownEdit Name="canclezeroway" />
  <DropDownEdit Name="canclezerotype" />
  <DropDownEdit Name="lowlowestsaleprice" />
  <DropDownEdit Name="lowlastbuyprice" />
  <DropDownEdit Name="highhighestsaleprice" />
  <XWSelectorEdit Name="PriceTableSelect" />
  <DropDownEdit Name="stockqueryrange" />
  <DropDownEdit Name="PriceType" />
  <CheckBox Name="AutoShowPromote" />
  <CheckBox Name="PermitMakeVipCard" />
  <CheckBox Name="PermitVipCardRecharge" />
  <CheckBox Name="PermitShowBatchNo" />
  <CheckBox Name="PermitSaveNonNumber" />
  <CheckBox Name="PermitShowBatchTime" />
  <CheckBox Name="autogenerate" />
  <CheckBox Name="SameGoodSumQty" />
  <CheckBox Name="autopromotions" />
  <CheckBox Name="posnotposting" />
  <CheckBox Name="CheckBoxMonthEnd" Text="允许POS终端结账勾选状态改变时" />
  <HiddenField Name="MonthEndConfig" />
  <Button Name="BtnShowMonthEndConfig" Text="结账|20130507" />
  <CheckBox Name="ForeFroegroundStock" />
  <CheckBox Name="AllowTransferGoods" />
  <CheckBox Name="AutoZeroUi" />
  <RadioButtonList Name="BarcodeType" />
  <TabPage Name="POSPtypeShortCutConfig" />
  <cc:FXGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
  </cc:FXGrid>
  <TabPage Name="PosFlowNumSet" />
  <RadioButtonList Name="isdiy" />
  <DropDownEdit Name="prefix1" />
  <CheckBox Name="Prefix1checkd" Text="OnPrefixChange" />
  <DropDownEdit Name="prefix2" />
  <TextEdit Name="Prefix2value" />
  <DropDownEdit Name="prefix2date" DataField="prefix2date" />
  <CheckBox Name="Prefix2checkd" Text="OnPrefixChange" />
  <DropDownEdit Name="prefix3" />
  <TextEdit Name="Prefix3value" />
  <DropDownEdit Name="prefix3date" DataField="prefix3date" />
  <CheckBox Name="Prefix3checkd" Text="OnPrefixChange" />
  <NumberEdit Name="flowlength" />
  <NumberEdit Name="flowstartvalue" />
  <DropDownEdit Name="separator" />
  <TextEdit Name="txt1" />
  <TextEdit Name="txt2" />
  <TextEdit Name="txt3" />
  <TextEdit Name="txt4" />
  <TextEdit Name="BillCodePreview" />
  <TabPage Name="AdministerEmployee" />
  <RadioButton Name="isAll" Text="检查是否相应可选设置" />
  <RadioButton Name="isneall" Text="检查是否相应可选设置" DataField="isneall" />
  <cc:FXGrid Name="gridE">
    <MultiSelectColumn Name="__卍gridE卍multiSelectColumn1" />
  </cc:FXGrid>
  <Button Name="doAllCheckE" Text="全选【职员/商品/客户/操作员|20130911】" />
  <Button Name="batchDelE" Text="batchDel" />
  <TabPage Name="AdministerOperator" />
  <RadioButton Name="isOperatorAll" Text="检查是否相应可选设置" />
  <RadioButton Name="isnoall" Text="检查是否相应可选设置" DataField="isnoall" />
  <cc:FXGrid Name="gridO">
    <MultiSelectColumn Name="__卍gridO卍multiSelectColumn1" />
  </cc:FXGrid>
  <Button Name="doAllCheckO" Text="全选【职员/商品/客户/操作员|20130911】" />
  <Button Name="batchDelO" Text="batchDel" />
  <TabPage Name="AdministerAccount" />
  <RadioButton Name="isAccountAll" Text="检查是否相应可选设置" />
  <RadioButton Name="isnaall" Text="检查是否相应可选设置" DataField="isnaall" />
  <cc:FXGrid Name="gridA">
    <MultiSelectColumn Name="__卍gridA卍multiSelectColumn1" />
  </cc:FXGrid>
  <Button Name="doAllCheckA" Text="全选【职员/商品/客户/操作员|20130911】" />
  <Button Name="batchDelA" Text="batchDel" />
  <TabPage Name="AdministerPtype" />
  <RadioButton Name="isPtypeAll" Text="检查是否相应可选设置" />
  <RadioButton Name="isnpall" Text="检查是否相应可选设置" DataField="isnpall" />
  <cc:FXGrid Name="gridP">
    <MultiSelectColumn Name="__卍gridP卍multiSelectColumn1" />
  </cc:FXGrid>
  <Button Name="doAllCheckP" Text="全选【职员/商品/客户/操作员|20130911】" />
  <Button Name="batchDelP" Text="batchDel" />
  <TabPage Name="AdministerBtype" />
  <RadioButton Name="isBtypeAll" Text="检查是否相应可选设置" />
  <RadioButton Name="isnball" Text="检查是否相应可选设置" DataField="isnball" />
  <cc:FXGrid Name="gridB">
    <MultiSelectColumn Name="__卍gridB卍multiSelectColumn1" />
  </cc:FXGrid>
  <Button Name="doAllCheckB" Text="全选【职员/商品/客户/操作员|20130911】" />
  <Button Name="batchDelB" Text="batchDel" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="posReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnOk" Text="doOk" />
  <DropDownEdit Name="codesearchway" />
</Form>
