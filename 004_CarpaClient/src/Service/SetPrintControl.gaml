<Form>
  <HiddenField Name="inputType" DataField="inputType" />
  <NumberEdit Name="printCount" />
  <PasswordEdit Name="printPassword" />
  <Button Name="btnOk" Text="确定" />
</Form>
