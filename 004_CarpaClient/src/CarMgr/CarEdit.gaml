<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <TextEdit Name="edPlatenumber" />
  <TextEdit Name="edCartype" />
  <DateEdit Name="edReceptiondate" />
  <XWSelectorEdit Name="edDriver" />
  <Button Name="btnOk" Text="doOk" />
</Form>
