<Form>
  <RadioButtonList Name="ddeDisplayMode" />
  <Button Name="btnAllCount" Text="OnChangeMode" />
  <Button Name="btnAnyCount" Text="OnChangeMode" />
  <Button Name="btnTypeCount" Text="OnChangeMode" />
  <CloseButton Name="btnClose" />
</Form>
