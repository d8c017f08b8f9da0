<Form>
  <HiddenField Name="result" />
  <TextEdit Name="NewValue" />
  <Button Name="__button1" Text="ModifyInfo" />
</Form>
