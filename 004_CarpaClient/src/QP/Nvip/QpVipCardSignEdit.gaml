<Form>
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="iniModifyTotal" />
  <HiddenField Name="VipCardId" />
  <HiddenField Name="isbatch" DataField="isbatch" />
  <PageControl Name="PageControl" />
  <TabPage Name="CardPage" />
  <XWSelectorEdit Name="PlateNumber" />
  <TextEdit Name="AutoType" />
  <TextEdit Name="Color" />
  <XWSelectorEdit Name="btypeFullName" />
  <DropDownEdit Name="CarType" />
  <TextEdit Name="preVipCard" />
  <TextEdit Name="extVipCard" />
  <TextEdit Name="bgnVipCard" />
  <NumberEdit Name="numVipCard" />
  <TextEdit Name="VipCardCode" />
  <XWSelectorEdit Name="vipcardtypename" />
  <DropDownEdit Name="DiscountType" />
  <NumberEdit Name="cardtypediscount" DataField="cardtypediscount" />
  <XWSelectorEdit Name="BtypeFullName" />
  <TextEdit Name="Bname" />
  <NumberEdit Name="RepairItemsDiscount" />
  <NumberEdit Name="CarWashPrice" />
  <DateEdit Name="Bbirthday" />
  <TextEdit Name="Btel" />
  <TextEdit Name="Pycode" />
  <TextEdit Name="Bpostcode" />
  <TextEdit Name="Btrade" />
  <TextEdit Name="Baddr" />
  <DropDownEdit Name="Bsex" />
  <DropDownEdit Name="deleted" DataField="deleted" />
  <TextEdit Name="BIDcard" />
  <XWSelectorEdit Name="etypeFullName" />
  <DateEdit Name="CreateDate" />
  <DateEdit Name="EndDate" />
  <NumberEdit Name="BeginMoney" />
  <NumberEdit Name="Ljtotal" />
  <NumberEdit Name="BeginCent" />
  <CheckBox Name="ifjf" DataField="ifjf" />
  <NumberEdit Name="EndCent" />
  <DropDownEdit Name="CardIDSpecify" />
  <TextEdit Name="Comment" />
  <CheckBox Name="IsCz" Text="doChkChange" />
  <NumberEdit Name="qCczMoney" />
  <NumberEdit Name="lJczMoney" />
  <NumberEdit Name="UsedMoney" />
  <NumberEdit Name="cZyeMoney" />
  <CheckBox Name="IsWashTimes" Text="doChkIsWashChange" />
  <NumberEdit Name="CanWashTimes00" />
  <NumberEdit Name="CanWashTimesTotal" />
  <NumberEdit Name="WashedTimes" />
  <NumberEdit Name="CanWashTimes" />
  <TabPage Name="LimitRepairItemsPage" />
  <Button Name="__button1" Text="doAddCardTypeRepairItems" />
  <XWGrid Name="GridServiceLimt">
    <XWSelectorColumn Name="__卍GridServiceLimt卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridServiceLimt卍xWSelectorColumn2" />
  </XWGrid>
  <TabPage Name="RemindEventPage" />
  <XWGrid Name="RemindEventGrid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <HSpacer Name="printPannel" />
  <Button Name="btnReadVipCard" Text="doReadVipCard" />
  <Button Name="btnOk" Text="Validates" />
  <Button Name="btnCardType" Text="doCardType" />
  <Button Name="btnCustom" Text="doCustom" />
  <Button Name="btnOKCharge" Text="Same validation as doConfirm" />
  <CloseButton Name="btnClose" />
</Form>
