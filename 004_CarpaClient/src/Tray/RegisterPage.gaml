<Form>
  <DropDownEdit Name="Industry" />
  <DropDownEdit Name="Province" />
  <DropDownEdit Name="City" />
  <TextEdit Name="txtPostCode" />
  <TextEdit Name="txtEmail" />
  <TextEdit Name="txtTel" />
  <Button Name="__button1" Text="Submit" />
</Form>
