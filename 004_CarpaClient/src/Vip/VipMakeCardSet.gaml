<Form>
  <XWSelectorEdit Name="VipType" />
  <DropDownEdit Name="state" />
  <TextEdit Name="discount" />
  <Button Name="preView" Text="doPreView" />
  <Button Name="btnOk" Text="Runs the same checks as doPreView" />
</Form>
