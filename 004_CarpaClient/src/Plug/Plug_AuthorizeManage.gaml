<Form>
  <HiddenField Name="etypeid" />
  <XWGrid Name="GridPlugView" />
  <DropDownEdit Name="PlugList" />
  <XWGrid Name="GridQXList" />
</Form>
