<Form>
  <VBlock Name="vBlock" />
  <Button Name="btnOk" Text="OnOkClick" />
  <NumberEdit Name="CSSum" DataField="CSSum" />
</Form>
