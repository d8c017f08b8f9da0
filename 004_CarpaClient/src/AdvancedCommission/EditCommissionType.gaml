<Form>
  <TextEdit Name="efullname" DataField="efullname" />
  <Button Name="btnOk" Text="确定" />
</Form>
