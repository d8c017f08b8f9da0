<Form>
  <VPanel Name="mainpanel" />
  <Button Name="btnOk" Text="btnOk" />
</Form>
