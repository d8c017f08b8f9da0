<Form>
  <HiddenField Name="edParId" />
  <HiddenField Name="typeId" />
  <HiddenField Name="Today" />
  <HiddenField Name="edAction" />
  <HiddenField Name="edRandom" />
  <DateEdit Name="ltbuyrtday" />
  <DateEdit Name="ltsalertday" />
  <DateEdit Name="ltbuyorderday" />
  <DateEdit Name="ltsaleorderday" />
  <DateEdit Name="ltbuyinsday" />
  <DateEdit Name="ltsaleoutsday" />
  <CheckBox Name="IsCarrier" Text="是否承运商改变" />
  <PageControl Name="pageContl" />
  <TabPage Name="tabBaseinfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edPinyin" />
  <DateEdit Name="createdate" />
  <XWSelectorEdit Name="areatypeid" />
  <XWSelectorEdit Name="employeeid" />
  <DateEdit Name="stopdate" />
  <NumberEdit Name="edarlimit" />
  <NumberEdit Name="artotal00" />
  <NumberEdit Name="aptotal00" />
  <DropDownEdit Name="edbuyprice" />
  <NumberEdit Name="edsalezekou" />
  <NumberEdit Name="edbuyzekou" />
  <DropDownEdit Name="edparice" />
  <XWSelectorEdit Name="Btype" />
  <DropDownEdit Name="accurrency" />
  <CheckBox Name="PriceTrackEnable" />
  <CheckBox Name="edchnoeditprice" Text="选中不能修改单价" />
  <Label Name="edlbeditprice" />
  <TextEdit Name="edtel1" />
  <TextEdit Name="edtel2" />
  <TextEdit Name="edtel3" />
  <TextEdit Name="edfax" />
  <TextEdit Name="edemail" />
  <TextEdit Name="edwww" />
  <TextEdit Name="edPostCode" />
  <TextEdit Name="edAddress" />
  <TextEdit Name="edbancount" />
  <TextEdit Name="edbank" />
  <TextEdit Name="edbankname" />
  <TextEdit Name="edtaxnumber" />
  <MemoEdit Name="edcomment" />
  <Label Name="lblCredit" />
  <TabPage Name="tabBtyepInfo" />
  <RadioButton Name="chkskmonthday" Text="doChsMonthCheck" DataField="chkskmonthday" />
  <NumberEdit Name="skmonthday" />
  <RadioButton Name="ckarlimittime" Text="doChsMonthCheck" DataField="ckarlimittime" />
  <NumberEdit Name="edarlimittime" />
  <NumberEdit Name="skcqdays" />
  <RadioButton Name="chkfkmonthday" Text="doChsMonthCheck" DataField="chkfkmonthday" />
  <NumberEdit Name="fkmonthday" />
  <RadioButton Name="ckpaymentltime" Text="doChsMonthCheck" DataField="ckpaymentltime" />
  <NumberEdit Name="edpaydateline" />
  <NumberEdit Name="fkcqdays" />
  <NumberEdit Name="skdzdays" />
  <NumberEdit Name="skdzwarningdays" />
  <NumberEdit Name="fkdzdays" />
  <NumberEdit Name="fkdzwarningdays" />
  <TabPage Name="tabLxr" />
  <VPanel Name="lianxiren1" />
  <TextEdit Name="edlink1" />
  <DropDownEdit Name="edlink1sex" />
  <DateEdit Name="linkbirthday1" />
  <TextEdit Name="edlink1job" />
  <TextEdit Name="edlink1call" />
  <TextEdit Name="edlink1emal" />
  <TextEdit Name="edlink1tel" />
  <TextEdit Name="edlink1mobile" />
  <TextEdit Name="edlink1post" />
  <TextEdit Name="edlink1address" />
  <MemoEdit Name="edlink1comment" />
  <TabPage Name="tabLxr2" />
  <VPanel Name="lianxiren2" />
  <TextEdit Name="edlink2" />
  <DropDownEdit Name="edlink2sex" />
  <DateEdit Name="linkbirthday2" />
  <TextEdit Name="edlink2job" />
  <TextEdit Name="edlink2call" />
  <TextEdit Name="edlink2email" />
  <TextEdit Name="edlink2tel" />
  <TextEdit Name="edlink2mobile" />
  <TextEdit Name="edlink2post" />
  <TextEdit Name="edlink2address" />
  <MemoEdit Name="edlink2comment" />
  <TabPage Name="tabPhotos" />
  <VPanel Name="photos" />
  <ImageViewer Name="imglist" />
  <Button Name="btnUpImg" Text="doUpImg" />
  <Button Name="btnDelImg" Text="doDelImg" />
  <TabPage Name="tbCostom" />
  <VPanel Name="vpCostom" />
  <VPanel Name="VpanelCostom" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddCustom" Text="自定义属性维护功能" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="确定添加按钮事件" />
</Form>
