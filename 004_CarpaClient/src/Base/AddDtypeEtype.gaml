<Form>
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="btnOk" Text="确定" />
</Form>
