<Form>
  <VBlock Name="vBlock" />
  <Button Name="btnOk" Text="OnOkClick" />
</Form>
