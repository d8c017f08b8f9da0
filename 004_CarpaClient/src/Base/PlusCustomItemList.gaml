<Form>
  <Button Name="btnAddPlusItem" />
  <Button Name="btnUpdatePlusItem" />
  <Button Name="btnDeletePlusItem" />
  <TabList Name="tlMain" />
</Form>
