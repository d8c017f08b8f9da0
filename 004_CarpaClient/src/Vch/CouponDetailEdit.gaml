<Form>
  <VPanel Name="pPrint" />
  <PageControl Name="pageControl" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="doOk" />
  <CloseButton Name="closebtn" />
</Form>
