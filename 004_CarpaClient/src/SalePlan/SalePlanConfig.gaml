<Form>
  <HPanel Name="SalePlanConfig" />
  <Label Name="configTitle" />
  <XWGrid Name="Grid" />
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="doEdit" />
  <Button Name="__button3" Text="doDelete" />
</Form>
