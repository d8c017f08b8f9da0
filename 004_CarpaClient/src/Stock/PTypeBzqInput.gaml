<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <RadioButton Name="sxsp" />
  <RadioButton Name="bjts" />
  <NumberEdit Name="ts" DataField="ts" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
