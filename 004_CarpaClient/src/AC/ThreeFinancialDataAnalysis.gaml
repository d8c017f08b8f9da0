<Form>
  <VPanel Name="VP" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
