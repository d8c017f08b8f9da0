<Form>
  <Label Name="UniteRelation" />
  <RadioButtonList Name="UnitList" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
