<Form>
  <Label Name="HeadName" />
  <DropDownEdit Name="QueryConditions" />
  <TextEdit Name="QueryInformation" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
