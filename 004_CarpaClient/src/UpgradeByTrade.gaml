<Form>
  <DropDownEdit Name="Trade" />
  <GraspButton Name="Upload" Text="Checks compatibility of the account set named by the DbName page parameter" />
</Form>
