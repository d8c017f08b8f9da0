<Form>
  <HiddenField Name="vipcardid" DataField="vipcardid" />
  <HiddenField Name="BillType" />
  <HiddenField Name="checke" />
  <HiddenField Name="PrintOrder" DataField="PrintOrder" />
  <HiddenField Name="PrintDraft" DataField="PrintDraft" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="ifyearbill" DataField="ifyearbill" />
  <TextEdit Name="makebill" />
  <TextEdit Name="BillCode" />
  <DateEdit Name="BillDate" />
  <XWSelectorEdit Name="Employee" />
  <TextEdit Name="vipcard" />
  <Button Name="ReadCard" Text="读会员卡" />
  <TextEdit Name="bname" DataField="bname" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Department" />
  <NumberEdit Name="BeforeYeCent" />
  <TextEdit Name="beforeczmoney" DataField="beforeczmoney" />
  <NumberEdit Name="ChangeCent" />
  <TextEdit Name="ChangeMoney" />
  <TextEdit Name="afteryecent" DataField="afteryecent" />
  <TextEdit Name="afterczmoney" />
  <XWSelectorEdit Name="btype" />
  <XWSelectorEdit Name="Comment" />
  <Label Name="LabelTip" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="LoadDraft" Text="草稿载入" />
  <Button Name="VaildataDraft" Text="doVaildata" />
  <Button Name="VaildataSave" Text="doVaildata" />
  <Button Name="showatype" Text="doShowAtype" />
  <CloseButton Name="btnClose" />
</Form>
