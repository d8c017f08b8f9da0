<Form xmlns:dc="CarpaClient.Controls">
  <RadioButtonList Name="ddeDisplayMode" />
  <dc:DressGrid Name="Grid" />
  <Button Name="btnAllCount" Text="OnChangeMode" />
  <Button Name="btnAnyCount" Text="OnChangeMode" />
  <Button Name="btnTypeCount" Text="OnChangeMode" />
  <CloseButton Name="btnClose" />
</Form>
