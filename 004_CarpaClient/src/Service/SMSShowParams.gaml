<Form>
  <TextEdit Name="SMSTemplateParmas" />
</Form>
