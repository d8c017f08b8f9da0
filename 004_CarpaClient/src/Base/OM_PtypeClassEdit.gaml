<Form>
  <PageControl Name="pageControl" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <Button Name="btnOk" Text="doOk" />
  <HSpacer Name="hsp" />
</Form>
