<Form>
  <GraspXWSelectorEdit Name="FixedAssetsCode" />
  <GraspTextEdit Name="FixedAssetsName" />
  <NumberEdit Name="OriginalValue" DataField="OriginalValue" />
  <NumberEdit Name="AccumulateDepreciation" DataField="AccumulateDepreciation" />
  <NumberEdit Name="Residual" DataField="Residual" />
  <NumberEdit Name="ImpairmentTotal" DataField="ImpairmentTotal" />
  <NumberEdit Name="Netvalue" />
  <NumberEdit Name="Impairment" DataField="Impairment" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspXWSelectorEdit Name="Ftype" />
  <GraspTextEdit Name="Comment" />
  <GraspButton Name="ShowVoucher" Text="DoShowVoucher" />
  <GraspButton Name="Submit" Text="DoOk" />
</Form>
