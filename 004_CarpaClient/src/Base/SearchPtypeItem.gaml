<Form>
  <XWGrid Name="itemlist" />
  <Button Name="__button1" Text="doYes" />
</Form>
