<Form>
  <DropDownEdit Name="ddlFyear" />
  <XWGrid Name="grid" />
  <CheckBox Name="ckAll" />
  <Button Name="__button1" Text="Fills data from the selected row and closes" />
</Form>
