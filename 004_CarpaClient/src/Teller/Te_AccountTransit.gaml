<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="Type" />
  <HiddenField Name="initDate" />
  <HiddenField Name="IsUse" />
  <Label Name="FormTitle" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <DateColumn Name="__卍grid卍dateColumn1" />
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn3" />
    <DropDownColumn Name="__卍grid卍dropDownColumn2" />
    <TextColumn Name="__卍grid卍textColumn1" />
    <NumberColumn Name="__卍grid卍numberColumn1" />
    <NumberColumn Name="__卍grid卍numberColumn2" />
  </XWGrid>
  <ReportAction Name="Te_AccountTransit" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnSave" Text="doSave" />
</Form>
