<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="__button2" Text="The form closes through DoOk even on cancel" />
</Form>
