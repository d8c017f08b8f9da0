<Form>
  <HiddenField Name="TimeDivide" DataField="TimeDivide" />
  <CheckBox Name="totalindex" Text="doChangeGridData" />
  <CheckBox Name="totalplan" Text="doChangeGridData" />
  <RadioButton Name="avershare" Text="doChangeType" />
  <RadioButton Name="pershare" Text="doChangeType" />
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="doConfirm" />
  <Button Name="btnclear" Text="doClear" />
</Form>
