<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <CheckBox Name="iscombineprice" Text="doDataChange" />
  <HPanel Name="IsUnifiedPriority" />
  <RadioButtonList Name="isunifiedpriority" />
  <Button Name="__button1" Text="doOk" />
</Form>
