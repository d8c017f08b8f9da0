<Form>
  <HiddenField Name="parid" />
  <Label Name="tableTitle" />
  <PageControl Name="Page" />
  <TabPage Name="WDSH" />
  <XWGrid Name="grid9" />
  <TabPage Name="KCSXXBJ" />
  <RadioButtonList Name="bjLimit" />
  <CheckBox Name="ZDBJ1" Text="doUpdate1" />
  <XWGrid Name="grid1" />
  <XWGrid Name="grid2" />
  <TabPage Name="YSYFSX" />
  <RadioButtonList Name="shLimit" />
  <CheckBox Name="ZDBJ2" Text="doUpdate2" />
  <Button Name="btnCancel" Text="doCancel" />
  <Button Name="btnReset" Text="doReset" />
  <Button Name="btnDelay" Text="doDelay" />
  <XWGrid Name="grid3" />
  <XWGrid Name="grid4" />
  <TabPage Name="DDBJ" />
  <CheckBox Name="ZDBJ3" Text="doUpdate3" />
  <NumberEdit Name="daytxt" />
  <Button Name="btn" Text="UpdateDays1" />
  <Button Name="btnCancel2" Text="doCancel" />
  <Button Name="btnReset2" Text="doReset" />
  <Button Name="btnDelay2" Text="doDelay" />
  <XWGrid Name="grid5" />
  <TabPage Name="CQYSK" />
  <CheckBox Name="ZDBJ4" Text="doUpdate4" />
  <Button Name="btnCancel3" Text="doCancel" />
  <Button Name="btnReset3" Text="doReset" />
  <Button Name="btnDelay3" Text="doDelay" />
  <XWGrid Name="grid6" />
  <TabPage Name="DMBJ" />
  <CheckBox Name="ZDBJ5" Text="doUpdate5" />
  <XWGrid Name="grid7" />
  <TabPage Name="HYSRBJ" />
  <CheckBox Name="ZDBJ6" Text="doUpdate6" />
  <HPanel Name="birthDayVisiable" />
  <NumberEdit Name="txtDays" />
  <Button Name="btnUpdateDays" Text="UpdateDays" />
  <XWGrid Name="grid8" />
  <XWPrintButton Name="printBtn" />
  <ReportAction Name="reportAction" />
  <Scheduler Name="scheduler" />
  <XWGrid Name="xwgrid" />
</Form>
