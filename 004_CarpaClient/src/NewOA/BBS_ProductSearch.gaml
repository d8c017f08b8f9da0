<Form>
  <Button Name="__button1" Text="doSel" />
</Form>
