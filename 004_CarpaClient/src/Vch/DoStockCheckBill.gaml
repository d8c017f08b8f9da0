<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="stockCheckWay" />
  <Button Name="StockCheckWay" Text="盘点方式按钮点击事件" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnImport" Text="导入功能" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <XWSelectorEdit Name="Comment" />
  <CheckBox Name="IfWx" Text="无货位模式改为普通模式时" />
  <TextEdit Name="entryCode" />
  <DateEdit Name="StockQtyEndDate" />
  <CheckBox Name="MergeQty" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn7" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWSelectorColumn DataField="stockcheckserial" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <TabPage Name="SerialTab" />
  <Run Name="SerialPanelRun" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="RefreshStock" Text="刷新库存的按钮的回调函数" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
