<Form>
  <VPanel Name="baseinfo" />
  <XWSelectorEdit Name="btype" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="limitday" />
  <Button Name="btnOk" Text="doOk" />
</Form>
