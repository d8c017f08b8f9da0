<Form>
  <DropDownEdit Name="stockSelect" />
  <RadioButtonList Name="stockAlermType" />
  <XWGrid Name="stockGrid" />
</Form>
