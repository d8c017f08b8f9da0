<Form>
  <DropDownEdit Name="drp_state" />
</Form>
