<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <Label Name="lblTitle" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="Joins the selected rows into saveData" />
  <CloseButton Name="closebtn" />
</Form>
