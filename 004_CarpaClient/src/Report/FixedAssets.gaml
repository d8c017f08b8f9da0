<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <PageControl Name="Pages" />
  <VPanel Name="FixedAssetsPanel" />
  <GraspTextEdit Name="FixedAssetsName" DataField="FixedAssetsName" />
  <GraspTextEdit Name="FixedAssetsCode" DataField="FixedAssetsCode" />
  <GraspTextEdit Name="FdaName" DataField="FdaName" />
  <GraspTextEdit Name="FdaNamePy" DataField="FdaNamePy" />
  <GraspTextEdit Name="Standard" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspTextEdit Name="Location" DataField="Location" />
  <GraspXWSelectorEdit Name="Fixedtypeid" />
  <GraspXWSelectorEdit Name="Fixeduseofid" />
  <GraspXWSelectorEdit Name="FixedChangeTypeid" />
  <GraspDateEdit Name="Date" />
  <NumberEdit Name="OriginalValue" DataField="OriginalValue" />
  <NumberEdit Name="AccumulateDepreciation" DataField="AccumulateDepreciation" />
  <NumberEdit Name="Impairment" DataField="Impairment" />
  <NumberEdit Name="NetValue" DataField="NetValue" />
  <NumberEdit Name="ResidualRate" DataField="ResidualRate" />
  <NumberEdit Name="Residual" DataField="Residual" />
  <DropDownEdit Name="DepreciationMethod" DataField="DepreciationMethod" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspXWSelectorEdit Name="Ftype" />
  <NumberEdit Name="ExpectedUse" DataField="ExpectedUse" />
  <NumberEdit Name="ExpectedUse1" />
  <NumberEdit Name="Accrued" DataField="Accrued" />
  <NumberEdit Name="Accrued1" />
  <NumberEdit Name="MonthDepreciationRate" DataField="MonthDepreciationRate" />
  <GraspTextEdit Name="WorkUnit" DataField="WorkUnit" />
  <NumberEdit Name="MonthDepreciation" DataField="MonthDepreciation" />
  <NumberEdit Name="PerUnitDepreciation" DataField="PerUnitDepreciation" />
  <GraspTextEdit Name="Comment" />
  <GraspGrid Name="Grid" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="ShowVoucher" Text="DoShowVoucher" />
  <GraspButton Name="Submit" Text="DoOk" />
  <GraspCancelButton Name="Quit" />
  <Hotkey Name="KeyIns" />
</Form>
