<Form>
  <RadioButtonList Name="TemplateType" />
  <Button Name="__button1" Text='The chosen template is added as "value" before DoOk' />
</Form>
