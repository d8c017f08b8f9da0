<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doCzPz" />
  <Button Name="__button2" Text="doCz" />
  <Button Name="__button3" Text="doModCardCode" />
  <Button Name="__button4" Text="doModCardType" />
  <Button Name="__button5" Text="doView" />
  <Button Name="__button6" Text="导入会员卡数据" />
  <Button Name="__button7" Text="doModiPass" />
  <Button Name="__button8" Text="doClearPass" />
  <Button Name="__button9" Text="doDealLose" />
  <Button Name="__button10" Text="doDealUnLose" />
  <Button Name="__button11" Text="doDealStop" />
  <Button Name="__button12" Text="doDealUse" />
  <Button Name="__button13" Text="doBatchAdd" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button14" Text="doInput" />
  <Button Name="__button15" Text="doAdd" />
  <Button Name="__button16" Text="复制卡" />
  <Button Name="__button17" Text="doMod" />
  <Button Name="__button18" Text="doDel" />
</Form>
