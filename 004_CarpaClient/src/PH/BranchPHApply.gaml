<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="date_s" />
  <DateEdit Name="date_e" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <SelectorEdit Name="assistType" />
  <XWSelectorEdit Name="sOtype" />
  <CheckBoxList Name="saleType" />
  <RadioButtonList Name="rblDisplayMode" />
  <DateEdit Name="publish_s" />
  <DateEdit Name="publish_e" />
  <Button Name="__button1" Text="doStat" />
  <dc:DressGrid Name="grid" />
  <Button Name="__button2" Text="DoSelectAll" />
  <Button Name="__button3" Text="DoReverseSelect" />
  <Button Name="__button4" Text="DoClearAll" />
  <Button Name="__button5" Text="Builds the bill header from branch and stock" />
  <ReportAction Name="report" />
</Form>
