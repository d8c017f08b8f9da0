<Form>
  <HiddenField Name="BillType" />
  <Label Name="lblTitle" />
  <HiddenField Name="BillState" />
  <HiddenField Name="BillID" />
  <HiddenField Name="checke" />
  <TextLabel Name="billstatename" />
  <TextLabel Name="checknaner" />
  <TextLabel Name="createdater" />
  <VPanel Name="Toppanle" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="Fullname" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="PriceTableSelect" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <TimeEdit Name="StartTime" />
  <TimeEdit Name="EndTime" />
  <DropDownEdit Name="VipDrop" />
  <DropDownEdit Name="KtypeDrop" />
  <DropDownEdit Name="EmployeeDrop" />
  <DropDownEdit Name="BtypeDrop" />
  <TextEdit Name="Comment" />
  <CheckBox Name="PriceDay1" Text="PriceDaySum" />
  <CheckBox Name="PriceDay2" Text="PriceDaySum" />
  <CheckBox Name="PriceDay3" Text="PriceDaySum" />
  <CheckBox Name="PriceDay4" Text="PriceDaySum" />
  <CheckBox Name="PriceDay5" Text="PriceDaySum" />
  <CheckBox Name="PriceDay6" Text="PriceDaySum" />
  <CheckBox Name="PriceDay7" Text="PriceDaySum" />
  <HiddenField Name="PriceDay" DataField="PriceDay" />
  <HiddenField Name="Showpriceday" />
  <CheckBox Name="VipCardActive" Text="VipCardActiveChange" />
  <CheckBox Name="BtypeDiscountActive" Text="BtypeDiscountActiveChange" />
  <CheckBox Name="DoubleDiscountActive" />
  <PageControl Name="Grids" />
  <TabPage Name="VipTab" />
  <XWGrid Name="GridVipTab">
    <DropDownColumn Name="__卍GridVipTab卍dropDownColumn1" />
  </XWGrid>
  <TabPage Name="KtypeTab" />
  <XWGrid Name="GridKtypeTab">
    <XWSelectorColumn Name="__卍GridKtypeTab卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridKtypeTab卍xWSelectorColumn2" />
  </XWGrid>
  <TabPage Name="EmployeeTab" />
  <XWGrid Name="GridEmployeeTab">
    <XWSelectorColumn Name="__卍GridEmployeeTab卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridEmployeeTab卍xWSelectorColumn2" />
  </XWGrid>
  <TabPage Name="BtypeTab" />
  <XWGrid Name="GridBtypeTab">
    <XWSelectorColumn Name="__卍GridBtypeTab卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridBtypeTab卍xWSelectorColumn2" />
  </XWGrid>
  <TabPage Name="DealBtypeTab" />
  <XWGrid Name="GridDealBtypeTab">
    <XWSelectorColumn Name="__卍GridDealBtypeTab卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridDealBtypeTab卍xWSelectorColumn2" />
  </XWGrid>
  <HPanel Name="rootpanle" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <Button Name="LoadPage" Text="单据调出功能" />
  <Button Name="NewPage" Text="NewPage" />
  <Button Name="SavePage" Text="SavePage" />
  <Button Name="SaveNewPage" Text="SaveNewPage" />
  <Button Name="UpdatePage" Text="UpdatePage" />
  <Button Name="DeletePage" Text="DeletePage" />
  <Button Name="PassPage" Text="PassPage" />
  <Button Name="NotUsePage" Text="NotUsePage" />
</Form>
