<Form>
  <CheckBoxList Name="atypeid1" />
  <CheckBoxList Name="atypeid2" />
  <Button Name="btnOK" Text="确定" />
</Form>
