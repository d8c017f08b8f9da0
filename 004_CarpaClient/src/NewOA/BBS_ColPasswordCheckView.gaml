<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Lists the weak password patterns the user should avoid" />
</Form>
