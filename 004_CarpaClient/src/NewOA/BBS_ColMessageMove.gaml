<Form>
  <Button Name="__button1" Text="DoBtnMoveClick" />
</Form>
