<Form>
  <TextEdit Name="fullname" DataField="fullname" />
  <TextEdit Name="barcode" DataField="barcode" />
  <TextEdit Name="remark" />
  <Button Name="btnOk" Text="保存" />
</Form>
