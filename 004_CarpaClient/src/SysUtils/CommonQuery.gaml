<Form>
  <VPanel Name="MainPanel" />
  <DropDownEdit Name="QuerySchema" />
  <Button Name="Del" Text="DeleteQuerySchema" />
  <VPanel Name="QueryPanel" />
  <PageControl Name="pcNav" />
  <TabPage Name="tpage1" />
  <VPanel Name="QueryC" />
  <TabPage Name="tpage2" />
  <VPanel Name="AssistantC" />
  <TabPage Name="tpage3" />
  <VPanel Name="TableC" />
  <HPanel Name="LeftPanel" />
  <Button Name="BtnClear" Text="ClearQueryValue" />
  <Button Name="Save" Text="SaveQuery" />
  <Button Name="ExtBtn" Text="ExtBtn_Click" />
  <Button Name="ConfirmBtn2" Text="Ok_Click" />
  <Button Name="ConfirmBtn" Text="Ok_Click2" />
  <HPanel Name="hpMsg" />
  <HrefMessageMemo Name="Msg" />
</Form>
