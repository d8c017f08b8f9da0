<Form>
  <HPanel Name="test" />
  <VPanel Name="mainpanel" />
  <HPanel Name="buttonpanel" />
  <Button Name="btnOk" Text="doOk" />
</Form>
