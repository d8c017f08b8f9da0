<Form>
  <Label Name="labletitle" />
  <HPanel Name="stypepanel" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="ysyf" />
    <Column DataField="cfullname" />
    <Column DataField="rate" />
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="printbtn" />
</Form>
