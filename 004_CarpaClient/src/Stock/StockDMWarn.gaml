<Form xmlns:dc="CarpaClient.Controls">
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <SelectorEdit Name="Pgroup" />
  <CheckBox Name="ContainStoped" />
  <RadioButtonList Name="rblDisplayMode" />
  <XWSelectorEdit Name="mCtype" />
  <XWSelectorEdit Name="mWtype" />
  <RadioButtonList Name="BreakNumMode" />
  <NumberEdit Name="BreakNum" DataField="BreakNum" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid" />
  <Button Name="__button2" Text="SaveToDraft" />
  <Button Name="__button3" Text="SaveToOrder" />
</Form>
