<Form>
  <HiddenField Name="saleflag" DataField="saleflag" />
  <HiddenField Name="buyType" DataField="buyType" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="DataList" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定" />
</Form>
