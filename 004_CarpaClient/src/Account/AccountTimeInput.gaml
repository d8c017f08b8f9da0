<Form>
  <HiddenField Name="btypeall" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="datstartdate" />
  <DateEdit Name="datenddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <DropDownEdit Name="accurrency" />
  <RadioButton Name="zy" Text="The radio choice swaps which lookup types the employee and unit pickers use" />
  <RadioButton Name="dw" Text="The radio choice swaps which lookup types the employee and unit pickers use" />
  <NumberEdit Name="d2" />
  <NumberEdit Name="d3" />
  <NumberEdit Name="d4" />
  <NumberEdit Name="d5" />
  <NumberEdit Name="d6" />
  <NumberEdit Name="d7" />
  <NumberEdit Name="d8" />
  <NumberEdit Name="d9" />
  <NumberEdit Name="d10" />
  <NumberEdit Name="d11" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
