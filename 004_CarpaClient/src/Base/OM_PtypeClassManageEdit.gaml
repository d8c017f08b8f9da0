<Form>
  <TextEdit Name="content" />
  <Button Name="btnSave" Text="保存" />
</Form>
