<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="status" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text='When "notre" is 1 it only closes with OK for the caller' />
</Form>
